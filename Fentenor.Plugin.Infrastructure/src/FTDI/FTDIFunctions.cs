using FTD2XX_NET;
using CommonServiceLocator;
using Prism.Events;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Constants;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Plugin.Infrastructure.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Management;
using System.Threading;
using System.Windows.Threading;

namespace Fentenor.Plugin.Infrastructure.FTDI
{
    /// <summary>
    /// Owns the D2XX connection to the bridge. It opens the data channel, probes it on a dispatcher
    /// timer and reopens it when the probe fails. It reads on a background worker, splits the byte
    /// stream into frames, and publishes each decoded message through the event aggregator.
    /// </summary>
    public class FTDIFunctions : IFTDIFunctions
    {
        #region Declarations

        /// <summary>
        /// Starts at 0 so the first ConnectDevice call attempts at once. After every attempt the
        /// count is 1, and it climbs by one per skipped call.
        /// </summary>
        private uint _connectCount = 0;

        private E_FTDIStatus _ftStatus = E_FTDIStatus.NoStatus;
        private E_FTDIPowerResetState _ftResetState = E_FTDIPowerResetState.None;

        /// <summary>
        /// Static, so every instance shares one handle object. Each constructor replaces it, and
        /// the workers and timer of an earlier instance then act on the new object.
        /// </summary>
        private static FTD2XX_NET.FTDI _ftdi;
        private const string DATA_CHANNEL = "FT900 D2XX A";
        private const string DEBUG_CHANNEL = "FT900 D2XX C";
        public FTD2XX_NET.FTDI.FT_DEVICE_INFO_NODE[] DeviceList { get; private set; }

        uint _bytesWritten = 0;
        uint _ftdiDeviceCount = 0;
        AutoResetEvent _receivedDataEvent;
        bool _messageComplete;
        Thread _readThread;
        private readonly List<FTDIDataPacket> _dataPacketList = new List<FTDIDataPacket>();
        private readonly List<byte> _completeData = new List<byte>();
        private readonly List<byte> _packetByteList = new List<byte>();
        private bool _dataConstructionStarted = false;

        readonly List<byte> _byteChunks = new List<byte>();

        private readonly Dictionary<int, byte[]> _packDataList = new Dictionary<int, byte[]>();

        private IEventAggregator _eventAggregator;
        private readonly ILoggingService _loggingService;
        #endregion

        #region DEBUG
        private FTD2XX_NET.FTDI _ftdiDebug = new FTD2XX_NET.FTDI();
        private E_FTDIStatus _ftDebugStatus = E_FTDIStatus.Ok;
        AutoResetEvent _receivedDebugDataEvent;
        Thread _readDebugThread;
        #endregion


        #region Variables
        private const string CODE_FILE = "FTDIFunction.cs";
        string logMessage = string.Empty;
        string errorMessage = string.Empty;

        DateTime _eventTime = DateTime.UtcNow + CurrentStatus.UTCOffset;

        E_FTDIStatus _lastStatus = E_FTDIStatus.NoStatus;
        DateTime _lastStatusUpdate = DateTime.UtcNow + CurrentStatus.UTCOffset;

        const int PULSES_TO_COUNT_BEFORE_EVENT = 5;

        #region GPS Variables
        /// <summary>
        /// GPSRxStart, GPS1PosVelPacketArray and GPS1PosVelPacketRx are shared by every GPS source
        /// decoded below, both the module branches and the serial GPS source. Parts from two
        /// sources arriving interleaved therefore break or mix each other's sequence.
        /// </summary>
        private DateTime GPSRxStart;
        byte[] GPS1PosVelPacketArray = new byte[30];
        byte GPS1PosVelPacketRx = 0;
        #endregion

        #region AIMMS2030 Variables
        /// <summary>
        /// For these assemblers 255 means no assembly in progress. Part 0 sets the state to 0, and
        /// each accepted part after it sets the state to that part's index.
        /// </summary>
        byte[] AIMMS2030METPacketArray = new byte[18];
        byte AIMMS2030METPacketRx = 255;
        byte AIMMS2030METPacketSequence = 0;

        byte[] AIMMS2030AircraftStatusPacketArray = new byte[35];
        byte AIMMS2030AircraftStatusPacketRx = 255;
        byte AIMMS2030AircraftStatusPacketSequence = 0;
        #endregion

        #region Micronair Variables
        byte[] MicronairSet1PacketArray = new byte[10];
        byte MicronairSet1PacketRx = 255;
        private byte MicronairSet1PacketSequence = 0;

        byte[] MicronairSet2PacketArray = new byte[10];
        byte MicronairSet2PacketRx = 255;
        private byte MicronairSet2PacketSequence = 0;
        #endregion

        private BackgroundWorker dataReceivedHandler;

        private DispatcherTimer _ftdiActiveTimer;

        #endregion

        #region Constructors and destructors
        public FTDIFunctions(
        #region Services
         ILoggingService loggingService,
         IEventAggregator eventAggregator
        #endregion
         )
        {
            try
            {
                #region Services
                _loggingService = loggingService;
                _eventAggregator = eventAggregator;
                #endregion

                // Initialize FTDI Objects and Instances
                try
                {
                    _ftdi = new FTD2XX_NET.FTDI();
                    GetFTDIDevices();
                    // If GetFTDIDevices timed out, the count is still 0 here and no connect is
                    // tried. The first attempt then comes from the timer's failing probe.
                    if (_ftdiDeviceCount != 0)
                    {
                        ConnectDevice();
                    }

                    // A DispatcherTimer ticks on the dispatcher of the thread that created it.
                    // This instance must therefore be built on a thread that runs a dispatcher
                    // loop, and all ticks, probes and reconnects then run on that thread.
                    _ftdiActiveTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(3) };
                    _ftdiActiveTimer.Tick += FtdiActiveTick;
                    _ftdiActiveTimer.Start();
                }
                catch (Exception ex)
                {
                    logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : Initialize FTDI Objects and Instances [{CODE_FILE}].";
                    _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex}.");
                }
            }
            catch (Exception ex)
            {
                logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : Initialize Services [{CODE_FILE}].\n Exception {ex}";
                // Reached when the inner handler itself throws, for example with a null logging
                // service, so the message goes straight to a file. WriteAllText replaces whatever
                // that file held before.
                File.WriteAllText(Path.Combine(AppConstants.APP_PATH, "FalconStartupError.txt"), logMessage);
            }
        }

        public void StartFTDIActiveTimer()
        {
            if (_ftdiActiveTimer == null)
            {
                // Created with a 5 s interval only when the constructor threw before making its 3
                // s timer; otherwise the existing timer and its interval are kept.
                _ftdiActiveTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(5) };
                _ftdiActiveTimer.Tick += FtdiActiveTick;
            }
            _ftdiActiveTimer.Start();
        }

        /// <summary>
        /// Opens the first device entry whose description names the data channel, or reports
        /// devices found in DFU mode. Attempts are rate-limited through _connectCount: a call acts
        /// only when the count is a multiple of 6, and every attempt leaves the count at 1.
        /// Example: calls that find 1, 2, 3, 4 and 5 only increment it, and the call that finds 6
        /// attempts again.
        /// </summary>
        public void ConnectDevice()
        {
            var tempConnectCount = _connectCount % 6;
            if (tempConnectCount == 0)
            {
                if (_ftdiDeviceCount != 0)
                {
                    FTD2XX_NET.FTDI.FT_DEVICE_INFO_NODE[] ftdiDeviceList = new FTD2XX_NET.FTDI.FT_DEVICE_INFO_NODE[_ftdiDeviceCount];
                    _ftStatus = (E_FTDIStatus)_ftdi.GetDeviceList(ftdiDeviceList);
                    try
                    {
                        for (int i = 0; i < _ftdiDeviceCount; i++)
                        {
                            // Matches the data channel description or the same name without the
                            // channel suffix. DEBUG_CHANNEL matches neither and is never opened.
                            if (ftdiDeviceList[i].Description.Equals(DATA_CHANNEL) || ftdiDeviceList[i].Description.Equals("FT900 D2XX"))
                            {
                                #region FT900 D2XX
                                _ftStatus = (E_FTDIStatus)_ftdi.OpenBySerialNumber(ftdiDeviceList[i].SerialNumber);

                                #region Open by Serial Number
                                // After a failed open the port is cycled, and the next try waits
                                // under the every-sixth-call rule.
                                if (_ftStatus != E_FTDIStatus.Ok)
                                {
                                    logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : ConnectDevice [{ftdiDeviceList[i].Description}].";
                                    _loggingService.SaveLogFile(logMessage, $"{logMessage} : FTDI Status: {_ftStatus.ToName()}.");
                                    if (tempConnectCount == 0)
                                    {
                                        _ftStatus = (E_FTDIStatus)_ftdi.CyclePort();
                                        _connectCount = 1;
                                    }
                                }
                                else
                                {
                                    uint driverVersion = 0;

                                    //Default Baud speed is 921600 bps
                                    _ftStatus = (E_FTDIStatus)_ftdi.SetBaudRate(921600);
                                    // Each setting call overwrites _ftStatus, so the status
                                    // published after this block is that of InTransferSize alone;
                                    // the result of SetDeadmanTimeout is not kept. The line is set
                                    // to 8 data bits, 1 stop bit, no parity and RTS/CTS flow. The
                                    // 0x11 and 0x13 characters are used only with XON/XOFF flow
                                    // control.
                                    _ftStatus = (E_FTDIStatus)_ftdi.SetDataCharacteristics(FTD2XX_NET.FTDI.FT_DATA_BITS.FT_BITS_8, FTD2XX_NET.FTDI.FT_STOP_BITS.FT_STOP_BITS_1,
                                        FTD2XX_NET.FTDI.FT_PARITY.FT_PARITY_NONE);
                                    _ftStatus = (E_FTDIStatus)_ftdi.SetFlowControl(FTD2XX_NET.FTDI.FT_FLOW_CONTROL.FT_FLOW_RTS_CTS, 0x11, 0x13);
                                    // Read and write timeouts in milliseconds. A Read that reaches
                                    // 200 ms returns fewer bytes than asked, which ReadFrame
                                    // treats as a short read.
                                    _ftStatus = (E_FTDIStatus)_ftdi.SetTimeouts(200, 200);// Need RX/Tx Timeouts
                                    _ftStatus = (E_FTDIStatus)_ftdi.GetLibraryVersion(ref driverVersion);
                                    _ftStatus = (E_FTDIStatus)_ftdi.InTransferSize(256);// 256
                                    _ftdi.SetDeadmanTimeout(400);

                                    _connectCount = 1;//Prime equal to one... Or can never get above 1

                                    // Registers the receive event with the handle just opened;
                                    // the receive worker is started on the first open only.
                                    InitializeReceiveDataThread();
                                }

                                // Published whether the open succeeded or failed.
                                UpdateFTStatusAndPublish(_ftStatus);
                                #endregion

                                // Only the first matching entry is opened, and entries after it
                                // are not examined. A DFU entry listed before it has already been
                                // reported.
                                break;
                                #endregion
                            }
                            else if(ftdiDeviceList[i].Description.Contains("DFU MODE"))
                            {
                               // DFU BRANCH
                               logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed   : Start DFU FTDI [{CODE_FILE}].";
                               // For a DFU entry the update event is published and the port
                               // cycled, but the loop goes on, so a data channel listed later in
                               // the same device list is still opened. The test here is
                               // case-sensitive on "DFU MODE", while the WMI search below looks
                               // for "DFU Mode" and "DFU Device".
                               _loggingService.SaveLogFile(logMessage, $"{logMessage} : ");
                                _eventAggregator.GetEvent<UpdateFTDIOnDemandEvent>().Publish();
                                _connectCount++;
                               _ftStatus = (E_FTDIStatus)_ftdi.CyclePort();
                               _connectCount = 1;

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : ConnectDevice [{CODE_FILE}].";
                        _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex}.");
                        if (tempConnectCount == 0) //Each attempt after wait...
                        {
                            _ftStatus = (E_FTDIStatus)_ftdi.CyclePort();
                            _connectCount = 1;
                        }
                    }

                }
                else
                {
                    // Check for DFU devices
                    try
                    {
                        // With no D2XX device counted, WMI is searched for a WinUSB device whose
                        // name marks DFU mode. The query lists every PnP entity on the calling
                        // thread. When called from FtdiActiveTick that is the dispatcher thread,
                        // which stays busy until enumeration ends.
                        var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PnPEntity");
                        foreach (ManagementObject device in searcher.Get())
                        {
                            var description = device["Description"]?.ToString();
                            if (description != null && description.Contains("WinUsb Device"))
                            {
                                // The name is read from the device, not from prop, so the test
                                // gives the same answer for every property and the first property
                                // decides. prop is used only in the log text.
                                foreach (PropertyData prop in device.Properties)
                                {
                                    var name = device["Name"]?.ToString();
                                    if (name != null && (name.StartsWith("DFU Device") || name.Contains("DFU Mode")))
                                    {
                                        _eventAggregator.GetEvent<UpdateFTDIOnDemandEvent>().Publish();
                                        logMessage = $"DFU Found {prop.Name?.ToString()}";
                                        // WriteAllText replaces the file, so it holds only the
                                        // last message written by any of these paths.
                                        File.WriteAllText(Path.Combine(AppConstants.APP_PATH, "FalconStartupError.txt"), logMessage);
                                        // Returning here skips resetting _connectCount to 1. The
                                        // count stays a multiple of 6, so while the DFU device is
                                        // present every later call repeats this search and
                                        // publishes the update event again.
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    catch(Exception e)
                    {
                        logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : FTDI  : Failed [{CODE_FILE}].\n Exception {e}";
                        File.WriteAllText(Path.Combine(AppConstants.APP_PATH, "FalconStartupError.txt"), logMessage);
                    }

                    // The port is cycled even though this path opened nothing. The count is then
                    // set to 1, so the next attempt waits five calls.
                    _connectCount++;
                    _ftStatus = (E_FTDIStatus)_ftdi.CyclePort();

                    _connectCount = 1;//Each attempt after wait...
                }
            }
            else
            {
                _connectCount++;
            }
        }

        /// <summary>
        /// Returns true when no aggregator can be had. While the field is null, each call asks the
        /// service locator again, and failures there are swallowed.
        /// </summary>
        private bool NoEventAggregator()
        {
            if (_eventAggregator != null)
                return false;
            try { _eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>(); } catch { }
            return _eventAggregator == null;
        }

        public void ResetFTStatus()
        {
            _ftStatus = E_FTDIStatus.NoStatus;
        }

        /// <summary>
        /// A status is published when it differs from the last one published, or when it is
        /// unchanged and more than 2 s have passed since the last publish. Both the receive worker
        /// and the timer call this, so the stream mixes read results with driver-version probes.
        /// Example: an Ok result from every read goes out at most about once every 2 s.
        /// </summary>
        private void UpdateFTStatusAndPublish(E_FTDIStatus newStatus)
        {
            if (NoEventAggregator())
                return;
            if (_lastStatus != newStatus || (DateTime.UtcNow +  CurrentStatus.UTCOffset - _lastStatusUpdate).TotalSeconds > 2)
            {
                _lastStatus = newStatus;
                _lastStatusUpdate = DateTime.UtcNow +  CurrentStatus.UTCOffset;
                _eventAggregator.GetEvent<FTDI_Rx_StatusEvent>().Publish(newStatus);
            }
        }

        private void UpdateFTVersionAndPublish(uint version)
        {
            if (NoEventAggregator())
                return;
            _eventAggregator.GetEvent<FTDI_Rx_FTDIDriverVersionEvent>().Publish(version);
        }

        private void UpdateFTReadBytesAndPublish(uint bytesavailable)
        {
            if (NoEventAggregator())
                return;
            _eventAggregator.GetEvent<FTDI_Rx_FTDIReadBytesEvent>().Publish(bytesavailable);
        }

        /// <summary>
        /// Cycling makes the device re-enumerate on USB. The handle is not closed, and the receive
        /// worker and the active timer keep running.
        /// </summary>
        public void DisconnectDevice()
        {
            _ftdi.CyclePort();
        }

        /// <summary>
        /// The bytes are published on FTDI_Tx_DataEvent before the write, so subscribers see them
        /// even when the write fails. A null array or a null aggregator throws inside the try, and
        /// the call then returns IOError with nothing written. The returned status is the shared
        /// _ftStatus field, which the timer and ConnectDevice also overwrite.
        /// </summary>
        public E_FTDIStatus SendData(byte[] byteArray)
        {
            try
            {
                _eventAggregator.GetEvent<FTDI_Tx_DataEvent>().Publish(byteArray);
                _ftStatus = (E_FTDIStatus)_ftdi.Write(byteArray, byteArray.Length, ref _bytesWritten);

            }

            catch (Exception ex)
            {
                logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SendData [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex}.");
                _ftStatus = E_FTDIStatus.FT_IO_ERROR;
            }

            return _ftStatus;
        }

        /// <summary>
        /// Receive loop: waits for the driver's notification, reads what is available, and hands
        /// whole reads to the frame decoder.
        /// </summary>
        public void ReadFrame(object sender, DoWorkEventArgs e)
        {
            uint receivedBytes = 0;
            byte[] ftdiByteArray = new byte[4096];

            // Runs on a BackgroundWorker thread and never returns; an exception is logged and the
            // loop goes on. Only the first successful connect starts a worker on this method;
            // later connects register the same _receivedDataEvent with the new handle, so this
            // one worker goes on reading. Decoded events are published from this thread.
            while (true)
            {
                try
                {
                    // The driver sets this event when characters arrive, using mask 1 from
                    // InitializeReceiveDataThread. It is auto-reset, so one wait is released per
                    // signal. Bytes that arrived in the meantime are picked up by the
                    // available-count query below.
                    _receivedDataEvent.WaitOne();

                    //Process all data available... or wait for data...

                    _ftdi.GetRxBytesAvailable(ref receivedBytes);

                    // Goes out on every wake, including when the count is zero.
                    UpdateFTReadBytesAndPublish(receivedBytes);


                    // With nothing available, the loop goes back to waiting; the 1 ms pause spaces
                    // out repeated wakes that find no data.
                    if (receivedBytes == 0)
                    {
                        Thread.Sleep(1);
                    }
                    else
                    {
                        // The buffer grows to the largest count seen and never shrinks.
                        if (receivedBytes > ftdiByteArray.Length)
                        {
                            ftdiByteArray = new byte[receivedBytes];
                        }

                        uint totalBytes = 0;
                        var temporaryStatus = (E_FTDIStatus)_ftdi.Read(ftdiByteArray, receivedBytes, ref totalBytes);
                        UpdateFTStatusAndPublish(temporaryStatus);

                        // 0x5E is the '^' start byte. If the only byte left from a short read is a
                        // start byte and the new read also begins with one, the older byte is
                        // discarded.
                        if (_byteChunks.Count == 1 && _byteChunks[0] == 0x5E && ftdiByteArray[0] == 0x5E)
                        {
                            _byteChunks.Clear();//This can happen if the phone crashes...
                        }

                        // ArraySegment limits the copy to the bytes actually read; the rest of
                        // ftdiByteArray still holds data from earlier reads.
                        _byteChunks.AddRange(new ArraySegment<byte>(ftdiByteArray, 0, (int)totalBytes));

                        // Complete means the read returned every byte that was reported available,
                        // not that a frame is whole. Frame boundaries are found by
                        // ConstructFTDIData2, which keeps unfinished frames in its own buffer.
                        if (totalBytes == receivedBytes)
                        {
                            _messageComplete = true;
                        }

                        // A short read, such as one cut off by the 200 ms read timeout set in
                        // ConnectDevice, keeps its bytes in _byteChunks and waits for the next
                        // notification. Those bytes are passed on together with the next full
                        // read.
                        if (totalBytes != receivedBytes) continue;//Ok with temp status OR message received...

                        if (_messageComplete)
                        {
                            ConstructFTDIData2(_byteChunks);
                            _byteChunks.Clear();
                        }
                        _messageComplete = false;
                    }
                }
                catch (Exception ex)
                {
                    var failMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : ReadFrame [{CODE_FILE}].";
                    _loggingService.SaveLogFile(failMessage, $"{failMessage} : Exception : {ex}.");
                }
            }
        }

        /// <summary>
        /// Liveness probe run by the dispatcher timer; a driver-version query that succeeds counts
        /// as connected. On failure the device count is refreshed and ConnectDevice is asked to
        /// retry, and it acts only on every sixth call. After a good link drops, _connectCount is
        /// still 1. With the 3 s interval, the first reopen is therefore tried on the sixth failing
        /// tick, about 18 s later.
        /// </summary>
        private void FtdiActiveTick(object sender, System.EventArgs e)
        {
            uint driverVersion = 0;
            _ftStatus = (E_FTDIStatus)_ftdi.GetDriverVersion(ref driverVersion);
            UpdateFTStatusAndPublish(_ftStatus);

            if (_ftStatus == E_FTDIStatus.Ok)
            {
                //Driver Version is Good, device Connected!
                UpdateFTVersionAndPublish(driverVersion);
            }
            else
            {
                //Driver Version is bad, need to re-connect
                //If data is not being recieved, check device count...
                GetFTDIDevices();
                ConnectDevice();
            }
        }

        #endregion

        #region Frame Construct

        int innercount = 0, outercount = 0;
        /// <summary>
        /// Carries bytes from one call to the next, including an unfinished frame at its end.
        /// </summary>
        List<byte> ConstructInternal = new List<byte>();
        /// <summary>
        /// Appends newly read bytes to ConstructInternal and decodes every complete frame at its
        /// head. Unfinished bytes stay for the next call.
        /// </summary>
        private void ConstructFTDIData2(List<byte> bytes2)
        {
            // Bytes are appended before the aggregator check. While no aggregator exists they pile
            // up here across calls and are decoded once one is available. A partial frame left at
            // the end of one call is completed by the bytes of a later call.
            ConstructInternal.AddRange(bytes2);
            if (_eventAggregator == null)
                return;
            var exitConstruct = false;
            // Frame layout as read here. Byte 0 is '^' (0x5E). Bytes 0 to 5 form the header, which
            // holds the payload size, message type and sequence number at the positions named in
            // E_DataPackageIndex. The payload starts at index 6, and the byte right after it must
            // be 0x26. A frame with payload size count is 6 + count + 1 bytes long; for count 4
            // that is 11 bytes, with the terminator at index 10. Each pass does one of three
            // things: decodes one frame, drops one byte to find the next start, or stops to wait
            // for more bytes.
            while (!exitConstruct)
            {
                outercount++;
                if (ConstructInternal.Count > 0)
                {
                    innercount++;
                    if (ConstructInternal[0] == '^')
                    {
                        // Fewer than six bytes cannot hold the header, so the loop stops and
                        // waits; a lone '^' at the end of a read stays here.
                        if (ConstructInternal.Count > 5)
                        {
                            // The size field can read as high as 65535. An InfoToWindows header
                            // with a large size holds back every byte behind it until 6 + size + 1
                            // bytes have arrived, because the terminator is checked only then.
                            var count = BitConverter.ToUInt16(FTDIDataPacket.GenerateByteArray(ConstructInternal, (int)E_DataPackageIndex.Payload_Size_B1, 2, true), 0);
                            E_FTDIMessageType type = (E_FTDIMessageType)ConstructInternal[(int)E_DataPackageIndex.Message_Type];
                            if (type == E_FTDIMessageType.PowerResetData)
                            {
                                innercount++;
                            }
                            // A frame is decoded only when its type byte equals InfoToWindows, or
                            // equals PowerResetData with a size of 8 or less. Any other type, or a
                            // larger PowerResetData size, falls through to removing the '^' and
                            // scanning on.
                            if (type == E_FTDIMessageType.InfoToWindows ||
                                (type == E_FTDIMessageType.PowerResetData && count <= 8))
                            {
                                // Until header, payload and terminator have all arrived, the loop
                                // stops and keeps the bytes, and the next call resumes from the
                                // same '^'.
                                if (ConstructInternal.Count >= 6 + count + 1)
                                {
                                    // When the byte at the end position is not 0x26, the '^' is
                                    // not taken as a frame start. Only that one byte is dropped,
                                    // so a frame starting inside the span is still found on the
                                    // next pass.
                                    if (ConstructInternal[6 + count] == 0x26)
                                    {
                                        // The payload passed to FromList is a new list holding the
                                        // count bytes after the header, and the type and size are
                                        // the ones checked above.
                                        var seqNumber = BitConverter.ToUInt16(FTDIDataPacket.GenerateByteArray(ConstructInternal, (int)E_DataPackageIndex.SequenceNumber_B1, 2, true), 0);
                                        var dataPacket = new FTDIDataPacket().FromList(type, count, seqNumber, ConstructInternal.GetRange(6, count));

                                        // Events are published synchronously on the receive thread
                                        // unless a subscriber asked for another thread, so a
                                        // subscriber that blocks also stops reading.
                                        switch (dataPacket.FTDI_MessageType)
                                        {
                                            case E_FTDIMessageType.InfoToWindows:

                                                var infoTypeId = (E_InfoToWindowsTypeID)dataPacket.FTDI_TypeID;
                                                switch (infoTypeId)
                                                {
                                                    case E_InfoToWindowsTypeID.FTDIVersion:
                                                        // The payload length decides the format: 5 bytes are
                                                        // a text version, 7 bytes a numeric one, and any
                                                        // other length goes out as odd data.
                                                        if (dataPacket.FTDI_PayloadSize == 5)
                                                        {
                                                            //The Older Version identifier...
                                                            //The X.X.X.X is or will be deprecated to X.X.X version  Jan 2017
                                                            string firmware = System.Text.Encoding.Default.GetString(dataPacket.FTDI_PayloadList.ToArray());
                                                            _eventAggregator.GetEvent<FTDI_Rx_FirmwareVersionStringEvent>().Publish(firmware);
                                                        }
                                                        else if (dataPacket.FTDI_PayloadSize == 7)
                                                        {

                                                            //Major, Minor, Build, Revision
                                                            List<int> firmwareVer = new List<int>
                                                            {
                                                            (CurrentStatus.FalconFirmwareVersion[0] = (dataPacket.FTDI_PayloadList[0] << 8) + dataPacket.FTDI_PayloadList[1]),
                                                            (CurrentStatus.FalconFirmwareVersion[1] = (dataPacket.FTDI_PayloadList[2] << 8) + dataPacket.FTDI_PayloadList[3]),
                                                            (CurrentStatus.FalconFirmwareVersion[2] = (dataPacket.FTDI_PayloadList[4] << 8) + dataPacket.FTDI_PayloadList[5]),
                                                            (CurrentStatus.FF_Type = dataPacket.FTDI_PayloadList[6])
                                                            };
                                                            // Building the list above also stored each value in
                                                            // CurrentStatus: the three big-endian 16-bit pairs
                                                            // in FalconFirmwareVersion[0..2] and byte 6 in
                                                            // FF_Type. Those globals change before this event
                                                            // goes out. Example: bytes 00 01 00 02 00 0A 03 give
                                                            // 1, 2, 10 and type 3.
                                                            _eventAggregator.GetEvent<FTDI_Rx_FirmwareVersionEvent>().Publish(firmwareVer);
                                                        }
                                                        else
                                                        {
                                                            //The CAN Diag Reader... Logs diag data

                                                            _eventAggregator.GetEvent<FTDI_Rx_FTDIOddDataEvent>().Publish(dataPacket);
                                                        }
                                                        break;
                                                    case E_InfoToWindowsTypeID.PowerReset:
                                                        if (dataPacket.FTDI_PayloadSize == 4)
                                                        {
                                                            // Byte 3 is the high byte, then byte 1, with byte 2
                                                            // lowest. Example: a payload of 00 01 02 03 gives
                                                            // 0x030102, or 196866.
                                                            int powerErrorFlags = dataPacket.FTDI_PayloadList[3] * 65536 +
                                                                                  dataPacket.FTDI_PayloadList[1] * 256 +
                                                                                  dataPacket.FTDI_PayloadList[2];
                                                            // Byte 0 is the reset state. Values above 2 are not
                                                            // published, and neither is a value equal to the
                                                            // last one published. The heartbeat below goes out
                                                            // for every 4-byte packet regardless.
                                                            if (dataPacket.FTDI_PayloadList[0] <= 2)
                                                            {
                                                                if (dataPacket.FTDI_PayloadList[0] != (int)_ftResetState)
                                                                {
                                                                    _eventAggregator.GetEvent<FTDI_Rx_PowerResetEvent>().Publish((E_FTDIPowerResetState)dataPacket.FTDI_PayloadList[0]);
                                                                    _ftResetState = (E_FTDIPowerResetState)dataPacket.FTDI_PayloadList[0];
                                                                }
                                                            }

                                                            _eventAggregator.GetEvent<FTDI_Rx_HeartbeatEvent>().Publish(powerErrorFlags);
                                                        }
                                                        else
                                                        {
                                                            _eventAggregator.GetEvent<FTDI_Rx_FTDIOddDataEvent>().Publish(dataPacket);
                                                        }
                                                        break;

                                                    case E_InfoToWindowsTypeID.CANStatus:
                                                        //RX CAN data
                                                        if (dataPacket.FTDI_PayloadSize > 0)
                                                        {
                                                            string canStatus = System.Text.Encoding.Default.GetString(dataPacket.FTDI_PayloadList.ToArray());
                                                            _eventAggregator.GetEvent<FTDI_Rx_CANStatusEvent>().Publish(canStatus);
                                                        }
                                                        break;
                                                    case E_InfoToWindowsTypeID.ADSB_IN_Data:
                                                        if (dataPacket.FTDI_PayloadSize > 0)
                                                        {
                                                            if (dataPacket.FTDI_PayloadList.Count > 0)
                                                            {
                                                                // Byte 0 picks the subtype, and each subtype is
                                                                // accepted only at its exact length of 7, 436 or 28
                                                                // bytes. Subtype 0x0A is dropped silently, and any
                                                                // other subtype goes out as odd data.
                                                                switch (dataPacket.FTDI_PayloadList[0])
                                                                {
                                                                    case 0x00:
                                                                        if (dataPacket.FTDI_PayloadList.Count == 7)
                                                                            _eventAggregator.GetEvent<FTDI_Rx_ADSBHeartbeatEvent>().Publish(dataPacket.FTDI_PayloadList);
                                                                        else
                                                                            _eventAggregator.GetEvent<FTDI_Rx_FTDIOddDataEvent>().Publish(dataPacket);
                                                                        break;
                                                                    case 0x07:
                                                                        if (dataPacket.FTDI_PayloadList.Count == 436)
                                                                            _eventAggregator.GetEvent<FTDI_Rx_ADSBUplinkEvent>().Publish(dataPacket.FTDI_PayloadList.ToArray());

                                                                        else
                                                                            _eventAggregator.GetEvent<FTDI_Rx_FTDIOddDataEvent>().Publish(dataPacket);
                                                                        break;
                                                                    case 0x14:
                                                                        if (dataPacket.FTDI_PayloadList.Count == 28)
                                                                            _eventAggregator.GetEvent<FTDI_Rx_ADSBTrafficReportEvent>().Publish(dataPacket.FTDI_PayloadList.ToArray());

                                                                        else
                                                                            _eventAggregator.GetEvent<FTDI_Rx_FTDIOddDataEvent>().Publish(dataPacket);
                                                                        break;
                                                                    case 0x0A:
                                                                        break;
                                                                    default:
                                                                        _eventAggregator.GetEvent<FTDI_Rx_FTDIOddDataEvent>().Publish(dataPacket);
                                                                        break;
                                                                }
                                                            }
                                                        }
                                                        break;


                                                    case E_InfoToWindowsTypeID.InterruptProtection:
                                                        logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : InterruptProtection  : ReadFrame [{CODE_FILE}].";
                                                        _loggingService.SaveLogFile(logMessage, $"{logMessage} ");
                                                        break;

                                                    case E_InfoToWindowsTypeID.CurrentLocationFilteringAck:
                                                        if (dataPacket.FTDI_PayloadSize == 0)
                                                        {
                                                            _eventAggregator.GetEvent<FTDI_Rx_ADSBCurrentLocationAckEvent>().Publish();
                                                        }
                                                        break;
                                                    case E_InfoToWindowsTypeID.LatLonDeltaAck:
                                                        if (dataPacket.FTDI_PayloadSize == 0)
                                                        {
                                                            _eventAggregator.GetEvent<FTDI_Rx_ADSBLatLonDeltaAckEvent>().Publish();
                                                        }
                                                        break;
                                                    case E_InfoToWindowsTypeID.LogEventToFTDI:
                                                        break;
                                                    case E_InfoToWindowsTypeID.FilterADSBMessageAck:
                                                        if (dataPacket.FTDI_PayloadSize > 0)
                                                        {
                                                            _eventAggregator.GetEvent<FTDI_Rx_ADSBFilterAckEvent>().Publish(dataPacket.FTDI_PayloadList.ToArray()[0]);
                                                        }
                                                        break;

                                                    case E_InfoToWindowsTypeID.DebugString:
                                                        // No length check here, so an empty payload
                                                        // publishes an empty string. Encoding.Default is the
                                                        // system ANSI code page on .NET Framework, so
                                                        // non-ASCII bytes decode according to the machine's
                                                        // settings.
                                                        string canDebug = System.Text.Encoding.Default.GetString(dataPacket.FTDI_PayloadList.ToArray());
                                                        _eventAggregator.GetEvent<FTDI_Rx_DebugStringEvent>().Publish(canDebug);
                                                        break;
                                                    case E_InfoToWindowsTypeID.CANFilterAck:
                                                        _eventAggregator.GetEvent<FTDI_Rx_CANFilterAckEvent>().Publish();
                                                        break;
                                                }

                                                break;

                                            case E_FTDIMessageType.CANToWindows:

                                                var canPacket = new CANDataPacket().FromFTDIPacket(dataPacket);

                                                switch (canPacket.ModuleId)
                                                {
                                                    case E_CANModuleID.AIMMSIRS:
                                                        switch ((E_CANTypeAIMMSIRS)canPacket.MessageType)
                                                        {
                                                            case E_CANTypeAIMMSIRS.Status:
                                                                if (canPacket.PayloadSize != 4)
                                                                    break;
                                                                _eventAggregator.GetEvent<CAN_Rx_AIMMSIRSStatusEvent>().Publish(canPacket.PayloadBytes);

                                                                break;
                                                            case E_CANTypeAIMMSIRS.CommandResponse:

                                                                if (canPacket.PayloadSize < 1)
                                                                    break;
                                                                switch ((E_CANTypeAIMMSIRSCommand)canPacket.PayloadBytes[0])
                                                                {
                                                                    case E_CANTypeAIMMSIRSCommand.FirmwareVersionAck:
                                                                        if (canPacket.PayloadSize != 8)
                                                                            break;
                                                                        _eventAggregator.GetEvent<CAN_Rx_AIMMSIRSFirmwareEvent>().Publish(canPacket.PayloadBytes);

                                                                        break;
                                                                    case E_CANTypeAIMMSIRSCommand.ReadFlashBWords://ProgrammingPacket1:
                                                                        if (canPacket.PayloadSize == 5)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_AIMMSIRSReadFlashBWordEvent>().Publish(canPacket.PayloadBytes);
                                                                        }
                                                                        else if (canPacket.PayloadSize == 1)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_AIMMSIRSWriteFlashBWordEvent>().Publish();
                                                                        }
                                                                        break;
                                                                    case E_CANTypeAIMMSIRSCommand.Program_Complete_Ack:
                                                                        if (canPacket.PayloadSize == 2)
                                                                        {
                                                                            if (canPacket.PayloadBytes[0] == 0x05 && canPacket.PayloadBytes[1] == 0x01)
                                                                            {
                                                                                //Idle send of acknowledgement
                                                                            }
                                                                            else
                                                                            {
                                                                                _eventAggregator.GetEvent<CAN_Rx_AIMMSIRSProgramCompleteAckEvent>().Publish();
                                                                            }
                                                                        }
                                                                        else if (canPacket.PayloadSize == 3) // ProgrammingPacket3-- Request:
                                                                        {
                                                                            if (canPacket.PayloadBytes[2] == 0) // Letting us know change in flash, Idle coward
                                                                            {
                                                                                _eventAggregator.GetEvent<CAN_Rx_AIMMSIRSProgramCompleteAckEvent>().Publish();
                                                                            }
                                                                            else if (canPacket.PayloadBytes[2] == 1) //Non adx to boot, we told it...Somethings Wrong
                                                                            {
                                                                                //ERROR TROUBLE
                                                                            }
                                                                        }
                                                                        break;

                                                                    case E_CANTypeAIMMSIRSCommand.ReadFlashAInfo:
                                                                        _eventAggregator.GetEvent<CAN_Rx_AIMMSIRSReadFlashAWordEvent>().Publish(canPacket.PayloadBytes);

                                                                        break;
                                                                    case E_CANTypeAIMMSIRSCommand.WriteFlashAInfo:
                                                                        _eventAggregator.GetEvent<CAN_Rx_AIMMSIRSWriteFlashAWordEvent>().Publish(canPacket.PayloadBytes);

                                                                        break;
                                                                    case E_CANTypeAIMMSIRSCommand.ProgramMemoryCommand:
                                                                        if (canPacket.PayloadSize < 2)
                                                                            break;
                                                                        _eventAggregator.GetEvent<CAN_Rx_AIMMSIRSProgramMemoryEvent>().Publish(canPacket.PayloadBytes);

                                                                        break;
                                                                    case E_CANTypeAIMMSIRSCommand.FromAIMMS_CDS_EnterProgMode:
                                                                        break;
                                                                }

                                                                break;
                                                        }

                                                        break;
                                                    case E_CANModuleID.AIMMSCPS:
                                                        switch ((E_CANTypeAIMMSCPS)canPacket.MessageType)
                                                        {
                                                            #region Program-Stuff                                                            
                                                            case E_CANTypeAIMMSCPS.NavData:
                                                                if (canPacket.PayloadSize < 1)
                                                                    break;
                                                                // Called before byte 0 is read, so the part selector
                                                                // is taken from the payload as this call leaves it.
                                                                CANMessageService.InsituObfuscatePayload(canPacket.PayloadBytes);
                                                                // Position and velocity arrive in five parts,
                                                                // selected by byte 0. Parts 0 to 3 copy payload
                                                                // bytes 1 to 7 into offsets 0, 7, 14 and 21. Part 4
                                                                // copies two bytes into offsets 28 and 29,
                                                                // completing the 30-byte array. A part is accepted
                                                                // only right after the part before it, since
                                                                // GPS1PosVelPacketRx holds the last accepted part.
                                                                // Parts 0 to 3 must be 8 bytes and part 4 must be 3
                                                                // bytes; any break resets the state to 0. GPSRxStart
                                                                // is taken at part 0, so the published time is when
                                                                // the sequence began.
                                                                switch (canPacket.PayloadBytes[0])
                                                                {
                                                                    case 0:
                                                                        GPSRxStart = DateTime.UtcNow +  CurrentStatus.UTCOffset;
                                                                        GPS1PosVelPacketRx = 0;
                                                                        if (canPacket.PayloadSize != 8)
                                                                            break;
                                                                        for (int i = 0; i < 7; i++)
                                                                            GPS1PosVelPacketArray[i + 0] = canPacket.PayloadBytes[i + 1];
                                                                        break;
                                                                    case 1:
                                                                        if (canPacket.PayloadSize != 8 || GPS1PosVelPacketRx != 0)
                                                                        {
                                                                            GPS1PosVelPacketRx = 0;
                                                                            break;
                                                                        }
                                                                        GPS1PosVelPacketRx = 1;
                                                                        for (int i = 0; i < 7; i++)
                                                                            GPS1PosVelPacketArray[i + 7] = canPacket.PayloadBytes[i + 1];
                                                                        break;
                                                                    case 2:
                                                                        if (canPacket.PayloadSize != 8 || GPS1PosVelPacketRx != 1)
                                                                        {
                                                                            GPS1PosVelPacketRx = 0;
                                                                            break;
                                                                        }
                                                                        GPS1PosVelPacketRx = 2;
                                                                        for (int i = 0; i < 7; i++)
                                                                            GPS1PosVelPacketArray[i + 14] = canPacket.PayloadBytes[i + 1];
                                                                        break;
                                                                    case 3:
                                                                        if (canPacket.PayloadSize != 8 || GPS1PosVelPacketRx != 2)
                                                                        {
                                                                            GPS1PosVelPacketRx = 0;
                                                                            break;
                                                                        }
                                                                        GPS1PosVelPacketRx = 3;
                                                                        for (int i = 0; i < 7; i++)
                                                                            GPS1PosVelPacketArray[i + 21] = canPacket.PayloadBytes[i + 1];
                                                                        break;
                                                                    case 4:
                                                                        if (canPacket.PayloadSize != 3 || GPS1PosVelPacketRx != 3)
                                                                        {
                                                                            GPS1PosVelPacketRx = 0;
                                                                            break;
                                                                        }

                                                                        GPS1PosVelPacketRx = 0;
                                                                        for (int i = 0; i < 2; i++)
                                                                            GPS1PosVelPacketArray[i + 28] = canPacket.PayloadBytes[i + 1];

                                                                        //Send GPS Packet
                                                                        var trk = new TrackingData(GPS1PosVelPacketArray, GPSRxStart, E_TrackingDataSource.AIMMS_CenterPivot_Source);
                                                                        _eventAggregator.GetEvent<CAN_Rx_GPSTrackingInformationUpdateEvent>().Publish(trk);
                                                                        break;
                                                                }

                                                                break;
                                                            case E_CANTypeAIMMSCPS.Status:
                                                                if (canPacket.PayloadSize != 8)
                                                                    break;
                                                                _eventAggregator.GetEvent<CAN_Rx_AIMMSCPSStatusEvent>().Publish(canPacket.PayloadBytes);

                                                                break;
                                                            case E_CANTypeAIMMSCPS.Alive:
                                                                if (canPacket.PayloadSize != 0)
                                                                    break;
                                                                _eventAggregator.GetEvent<CAN_Rx_AIMMSCPSAliveEvent>().Publish();

                                                                break;
                                                            case E_CANTypeAIMMSCPS.KeyStatus:
                                                                if (canPacket.PayloadSize != 2)
                                                                    break;
                                                                // When byte 1 is 1, byte 0 is published as the
                                                                // confirmation; any other value is treated as an
                                                                // alive message. The other decoder-confirmation
                                                                // branches follow the same rule.
                                                                if (canPacket.PayloadBytes[1] == 1)//Ack, Confirmation
                                                                {
                                                                    _eventAggregator.GetEvent<CAN_Rx_AIMMSCPSDecoderConfirmationEvent>().Publish(canPacket.PayloadBytes[0]);
                                                                }
                                                                else //Alive
                                                                {
                                                                    _eventAggregator.GetEvent<CAN_Rx_AIMMSCPSAliveEvent>().Publish();
                                                                }

                                                                break;

                                                            case E_CANTypeAIMMSCPS.CommandResponse:
                                                                if (canPacket.PayloadSize < 1)
                                                                    break;
                                                                switch ((E_CANTypeAIMMSCPSCommand)canPacket.PayloadBytes[0])
                                                                {
                                                                    case E_CANTypeAIMMSCPSCommand.FirmwareVersionAck:
                                                                        if (canPacket.PayloadSize != 8)
                                                                            break;
                                                                        _eventAggregator.GetEvent<CAN_Rx_AIMMSCPSFirmwareEvent>().Publish(canPacket.PayloadBytes);

                                                                        break;
                                                                    case E_CANTypeAIMMSCPSCommand.ReadFlashBWords://ProgrammingPacket1:
                                                                        if (canPacket.PayloadSize == 5)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_AIMMSCPSReadFlashBWordEvent>().Publish(canPacket.PayloadBytes);
                                                                        }
                                                                        else if (canPacket.PayloadSize == 1)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_AIMMSCPSWriteFlashBWordEvent>().Publish();
                                                                        }
                                                                        break;
                                                                    case E_CANTypeAIMMSCPSCommand.Program_Complete_Ack:
                                                                        if (canPacket.PayloadSize == 2)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_AIMMSCPSProgramCompleteAckEvent>().Publish();
                                                                        }
                                                                        else if (canPacket.PayloadSize == 3) // ProgrammingPacket3-- Request:
                                                                        {
                                                                            if (canPacket.PayloadBytes[2] == 0) // Letting us know change in flash, Idle coward
                                                                            {
                                                                                _eventAggregator.GetEvent<CAN_Rx_AIMMSCPSProgramCompleteAckEvent>().Publish();
                                                                            }
                                                                            else if (canPacket.PayloadBytes[2] == 1) //Non adx to boot, we told it...Somethings Wrong
                                                                            {
                                                                                //ERROR TROUBLE
                                                                            }
                                                                        }
                                                                        break;

                                                                    case E_CANTypeAIMMSCPSCommand.ReadFlashAInfo:
                                                                        _eventAggregator.GetEvent<CAN_Rx_AIMMSCPSReadFlashAWordEvent>().Publish(canPacket.PayloadBytes);
                                                                        break;
                                                                    case E_CANTypeAIMMSCPSCommand.WriteFlashAInfo:
                                                                        _eventAggregator.GetEvent<CAN_Rx_AIMMSCPSWriteFlashAWordEvent>().Publish(canPacket.PayloadBytes);
                                                                        break;
                                                                    case E_CANTypeAIMMSCPSCommand.ProgramMemoryCommand:
                                                                        if (canPacket.PayloadSize < 2)
                                                                            break;
                                                                        _eventAggregator.GetEvent<CAN_Rx_AIMMSCPSProgramMemoryEvent>().Publish(canPacket.PayloadBytes);
                                                                        break;
                                                                    case E_CANTypeAIMMSCPSCommand.EnterProgMode:
                                                                        break;
                                                                }
                                                                break;
                                                            #endregion
                                                            case E_CANTypeAIMMSCPS.Info:
                                                                if (canPacket.PayloadSize < 1)
                                                                    break;
                                                                switch ((E_CANTypeAIMSCPSInfo)canPacket.PayloadBytes[0])
                                                                {
                                                                    case E_CANTypeAIMSCPSInfo.AngularRate:
                                                                        if (canPacket.PayloadSize != 7)
                                                                            break;
                                                                        _eventAggregator.GetEvent<CAN_Rx_AIMMSCPSInfoAngularRateEvent>().Publish(canPacket.PayloadBytes);
                                                                        break;
                                                                    case E_CANTypeAIMSCPSInfo.Acceleration:
                                                                        if (canPacket.PayloadSize != 7)
                                                                            break;
                                                                        _eventAggregator.GetEvent<CAN_Rx_AIMMSCPSInfoAccelerationEvent>().Publish(canPacket.PayloadBytes);

                                                                        break;
                                                                }
                                                                break;
                                                            case E_CANTypeAIMMSCPS.VelocityPacket:
                                                                break;
                                                            case E_CANTypeAIMMSCPS.PositionPacket:
                                                                break;
                                                            case E_CANTypeAIMMSCPS.PositionVelocityPacket:
                                                                break;
                                                            case E_CANTypeAIMMSCPS.ErrorStatusPacket:
                                                                break;
                                                        }
                                                        break;
                                                    case E_CANModuleID.ExternalCANGPSCPS:
                                                        switch ((E_CANTypeAIMMSCPS)canPacket.MessageType)
                                                        {
                                                            #region Program-Stuff
                                                            case E_CANTypeAIMMSCPS.NavData:
                                                                if (canPacket.PayloadSize < 1)
                                                                    break;
                                                                // Same five-part assembly into the same shared array
                                                                // and state as the branch above. Here the payload is
                                                                // read without the CANMessageService call.
                                                                switch (canPacket.PayloadBytes[0])
                                                                {
                                                                    case 0:
                                                                        GPSRxStart = DateTime.UtcNow + CurrentStatus.UTCOffset;
                                                                        GPS1PosVelPacketRx = 0;
                                                                        if (canPacket.PayloadSize != 8)
                                                                            break;
                                                                        for (int i = 0; i < 7; i++)
                                                                            GPS1PosVelPacketArray[i + 0] = canPacket.PayloadBytes[i + 1];
                                                                        break;
                                                                    case 1:
                                                                        if (canPacket.PayloadSize != 8 || GPS1PosVelPacketRx != 0)
                                                                        {
                                                                            GPS1PosVelPacketRx = 0;
                                                                            break;
                                                                        }
                                                                        GPS1PosVelPacketRx = 1;
                                                                        for (int i = 0; i < 7; i++)
                                                                            GPS1PosVelPacketArray[i + 7] = canPacket.PayloadBytes[i + 1];
                                                                        break;
                                                                    case 2:
                                                                        if (canPacket.PayloadSize != 8 || GPS1PosVelPacketRx != 1)
                                                                        {
                                                                            GPS1PosVelPacketRx = 0;
                                                                            break;
                                                                        }
                                                                        GPS1PosVelPacketRx = 2;
                                                                        for (int i = 0; i < 7; i++)
                                                                            GPS1PosVelPacketArray[i + 14] = canPacket.PayloadBytes[i + 1];
                                                                        break;
                                                                    case 3:
                                                                        if (canPacket.PayloadSize != 8 || GPS1PosVelPacketRx != 2)
                                                                        {
                                                                            GPS1PosVelPacketRx = 0;
                                                                            break;
                                                                        }
                                                                        GPS1PosVelPacketRx = 3;
                                                                        for (int i = 0; i < 7; i++)
                                                                            GPS1PosVelPacketArray[i + 21] = canPacket.PayloadBytes[i + 1];
                                                                        break;
                                                                    case 4:
                                                                        if (canPacket.PayloadSize != 3 || GPS1PosVelPacketRx != 3)
                                                                        {
                                                                            GPS1PosVelPacketRx = 0;
                                                                            break;
                                                                        }

                                                                        GPS1PosVelPacketRx = 0;
                                                                        for (int i = 0; i < 2; i++)
                                                                            GPS1PosVelPacketArray[i + 28] = canPacket.PayloadBytes[i + 1];

                                                                        //Send GPS Packet
                                                                        var trk = new TrackingData(GPS1PosVelPacketArray, GPSRxStart, E_TrackingDataSource.AIMMS_IRS1_Source);
                                                                        _eventAggregator.GetEvent<CAN_Rx_GPSTrackingInformationUpdateEvent>().Publish(trk);
                                                                        break;
                                                                }
                                                                break;
                                                            case E_CANTypeAIMMSCPS.Status:
                                                                if (canPacket.PayloadSize != 8)
                                                                    break;
                                                                _eventAggregator.GetEvent<CAN_Rx_AIMMSCPSStatusEvent>().Publish(canPacket.PayloadBytes);

                                                                break;
                                                            case E_CANTypeAIMMSCPS.Alive:
                                                                if (canPacket.PayloadSize != 0)
                                                                    break;
                                                                _eventAggregator.GetEvent<CAN_Rx_AIMMSCPSAliveEvent>().Publish();

                                                                break;
                                                            case E_CANTypeAIMMSCPS.KeyStatus:
                                                                if (canPacket.PayloadSize != 2)
                                                                    break;
                                                                if (canPacket.PayloadBytes[1] == 1)//Ack, Confirmation
                                                                {
                                                                    _eventAggregator.GetEvent<CAN_Rx_AIMMSCPSDecoderConfirmationEvent>().Publish(canPacket.PayloadBytes[0]);
                                                                }
                                                                else //Alive
                                                                {
                                                                    _eventAggregator.GetEvent<CAN_Rx_AIMMSCPSAliveEvent>().Publish();
                                                                }

                                                                break;

                                                            case E_CANTypeAIMMSCPS.CommandResponse:
                                                                if (canPacket.PayloadSize < 1)
                                                                    break;
                                                                switch ((E_CANTypeAIMMSCPSCommand)canPacket.PayloadBytes[0])
                                                                {
                                                                    case E_CANTypeAIMMSCPSCommand.FirmwareVersionAck:
                                                                        if (canPacket.PayloadSize != 8)
                                                                            break;
                                                                        _eventAggregator.GetEvent<CAN_Rx_AIMMSCPSFirmwareEvent>().Publish(canPacket.PayloadBytes);

                                                                        break;
                                                                    case E_CANTypeAIMMSCPSCommand.ReadFlashBWords://ProgrammingPacket1:
                                                                        if (canPacket.PayloadSize == 5)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_AIMMSCPSReadFlashBWordEvent>().Publish(canPacket.PayloadBytes);
                                                                        }
                                                                        else if (canPacket.PayloadSize == 1)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_AIMMSCPSWriteFlashBWordEvent>().Publish();
                                                                        }
                                                                        break;
                                                                    case E_CANTypeAIMMSCPSCommand.Program_Complete_Ack:
                                                                        if (canPacket.PayloadSize == 2)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_AIMMSCPSProgramCompleteAckEvent>().Publish();
                                                                        }
                                                                        else if (canPacket.PayloadSize == 3) // ProgrammingPacket3-- Request:
                                                                        {
                                                                            if (canPacket.PayloadBytes[2] == 0) // Letting us know change in flash, Idle coward
                                                                            {
                                                                                _eventAggregator.GetEvent<CAN_Rx_AIMMSCPSProgramCompleteAckEvent>().Publish();
                                                                            }
                                                                            else if (canPacket.PayloadBytes[2] == 1) //Non adx to boot, we told it...Somethings Wrong
                                                                            {
                                                                                //ERROR TROUBLE
                                                                            }
                                                                        }
                                                                        break;

                                                                    case E_CANTypeAIMMSCPSCommand.ReadFlashAInfo:
                                                                        _eventAggregator.GetEvent<CAN_Rx_AIMMSCPSReadFlashAWordEvent>().Publish(canPacket.PayloadBytes);
                                                                        break;
                                                                    case E_CANTypeAIMMSCPSCommand.WriteFlashAInfo:
                                                                        _eventAggregator.GetEvent<CAN_Rx_AIMMSCPSWriteFlashAWordEvent>().Publish(canPacket.PayloadBytes);
                                                                        break;
                                                                    case E_CANTypeAIMMSCPSCommand.ProgramMemoryCommand:
                                                                        if (canPacket.PayloadSize < 2)
                                                                            break;
                                                                        _eventAggregator.GetEvent<CAN_Rx_AIMMSCPSProgramMemoryEvent>().Publish(canPacket.PayloadBytes);
                                                                        break;
                                                                    case E_CANTypeAIMMSCPSCommand.EnterProgMode:
                                                                        break;
                                                                }
                                                                break;
                                                            #endregion
                                                            case E_CANTypeAIMMSCPS.Info:
                                                                if (canPacket.PayloadSize < 1)
                                                                    break;
                                                                switch ((E_CANTypeAIMSCPSInfo)canPacket.PayloadBytes[0])
                                                                {
                                                                    case E_CANTypeAIMSCPSInfo.AngularRate:
                                                                        if (canPacket.PayloadSize != 7)
                                                                            break;
                                                                        _eventAggregator.GetEvent<CAN_Rx_AIMMSCPSInfoAngularRateEvent>().Publish(canPacket.PayloadBytes);
                                                                        break;
                                                                    case E_CANTypeAIMSCPSInfo.Acceleration:
                                                                        if (canPacket.PayloadSize != 7)
                                                                            break;
                                                                        _eventAggregator.GetEvent<CAN_Rx_AIMMSCPSInfoAccelerationEvent>().Publish(canPacket.PayloadBytes);

                                                                        break;
                                                                }
                                                                break;
                                                            case E_CANTypeAIMMSCPS.VelocityPacket:
                                                                break;
                                                            case E_CANTypeAIMMSCPS.PositionPacket:
                                                                break;
                                                            case E_CANTypeAIMMSCPS.PositionVelocityPacket:
                                                                break;
                                                            case E_CANTypeAIMMSCPS.ErrorStatusPacket:
                                                                break;
                                                        }
                                                        break;

                                                    case E_CANModuleID.GPSInterfaceUnitGIU:
                                                        #region GIU Module ID
                                                        switch ((E_CANTypeGIU)canPacket.MessageType)
                                                        {
                                                            case E_CANTypeGIU.NavData:
                                                                if (canPacket.PayloadSize < 1)
                                                                    break;
                                                                CANMessageService.InsituObfuscatePayload(canPacket.PayloadBytes);
                                                                // Same five-part assembly and shared state as the
                                                                // module branches above.
                                                                switch (canPacket.PayloadBytes[0])
                                                                {
                                                                    case 0:
                                                                        GPSRxStart = DateTime.UtcNow +  CurrentStatus.UTCOffset;
                                                                        GPS1PosVelPacketRx = 0;
                                                                        if (canPacket.PayloadSize != 8)
                                                                            break;
                                                                        for (int i = 0; i < 7; i++)
                                                                            GPS1PosVelPacketArray[i + 0] = canPacket.PayloadBytes[i + 1];
                                                                        break;
                                                                    case 1:
                                                                        if (canPacket.PayloadSize != 8 || GPS1PosVelPacketRx != 0)
                                                                        {
                                                                            GPS1PosVelPacketRx = 0;
                                                                            break;
                                                                        }
                                                                        GPS1PosVelPacketRx = 1;
                                                                        for (int i = 0; i < 7; i++)
                                                                            GPS1PosVelPacketArray[i + 7] = canPacket.PayloadBytes[i + 1];
                                                                        break;
                                                                    case 2:
                                                                        if (canPacket.PayloadSize != 8 || GPS1PosVelPacketRx != 1)
                                                                        {
                                                                            GPS1PosVelPacketRx = 0;
                                                                            break;
                                                                        }
                                                                        GPS1PosVelPacketRx = 2;
                                                                        for (int i = 0; i < 7; i++)
                                                                            GPS1PosVelPacketArray[i + 14] = canPacket.PayloadBytes[i + 1];
                                                                        break;
                                                                    case 3:
                                                                        if (canPacket.PayloadSize != 8 || GPS1PosVelPacketRx != 2)
                                                                        {
                                                                            GPS1PosVelPacketRx = 0;
                                                                            break;
                                                                        }
                                                                        GPS1PosVelPacketRx = 3;
                                                                        for (int i = 0; i < 7; i++)
                                                                            GPS1PosVelPacketArray[i + 21] = canPacket.PayloadBytes[i + 1];
                                                                        break;
                                                                    case 4:
                                                                        if (canPacket.PayloadSize != 3 || GPS1PosVelPacketRx != 3)
                                                                        {
                                                                            GPS1PosVelPacketRx = 0;
                                                                            break;
                                                                        }

                                                                        GPS1PosVelPacketRx = 0;
                                                                        for (int i = 0; i < 2; i++)
                                                                            GPS1PosVelPacketArray[i + 28] = canPacket.PayloadBytes[i + 1];

                                                                        //Send GPS Packet

                                                                        var trk = new TrackingData(GPS1PosVelPacketArray, GPSRxStart, E_TrackingDataSource.GIU_Standard1_Source);
                                                                        _eventAggregator.GetEvent<CAN_Rx_GPSTrackingInformationUpdateEvent>().Publish(trk);
                                                                        break;
                                                                }
                                                                break;
                                                            case E_CANTypeGIU.Status:
                                                                if (canPacket.PayloadSize >= 3)
                                                                    _eventAggregator.GetEvent<CAN_Rx_GIUStatusEvent>().Publish(canPacket.PayloadBytes);

                                                                break;
                                                            case E_CANTypeGIU.Alive:
                                                                if (canPacket.PayloadSize != 0)
                                                                    break;
                                                                _eventAggregator.GetEvent<CAN_Rx_GIUAliveEvent>().Publish();
                                                                break;
                                                            case E_CANTypeGIU.KeyStatus:
                                                                if (canPacket.PayloadSize != 2)
                                                                    break;
                                                                if (canPacket.PayloadBytes[1] == 1)//Ack, Confirmation
                                                                {
                                                                    _eventAggregator.GetEvent<CAN_Rx_GIUDecoderConfirmationEvent>().Publish(canPacket.PayloadBytes[0]);
                                                                }
                                                                else //Alive
                                                                {
                                                                    _eventAggregator.GetEvent<CAN_Rx_GIUAliveEvent>().Publish();
                                                                }
                                                                break;
                                                            case E_CANTypeGIU.CharoutputusedforterminallikefunctionalityofNovatelsetupmenu:
                                                                if (canPacket.PayloadSize < 1)
                                                                    break;
                                                                var giuDebugChar = new byte[2];
                                                                // The byte becomes the low half of a UTF-16 code
                                                                // unit whose high half is 0. So 0x41 gives 'A', and
                                                                // bytes above 0x7F map to U+0080 through U+00FF.
                                                                giuDebugChar[1] = 0x00;
                                                                giuDebugChar[0] = canPacket.PayloadBytes[0];
                                                                _eventAggregator.GetEvent<CAN_Rx_GIUCharOutput>().Publish(BitConverter.ToChar(giuDebugChar, 0));

                                                                break;

                                                            case E_CANTypeGIU.Firmware:
                                                                if (canPacket.PayloadSize < 1)
                                                                    break;
                                                                switch ((E_CANTypeGIUCommand)canPacket.PayloadBytes[0])
                                                                {
                                                                    case E_CANTypeGIUCommand.FirmwareVersionRequest:
                                                                        if (canPacket.PayloadSize != 8)
                                                                            break;
                                                                        _eventAggregator.GetEvent<CAN_Rx_GIUFirmwareEvent>().Publish(canPacket.PayloadBytes);

                                                                        break;
                                                                    case E_CANTypeGIUCommand.ProgramMemoryCommand:
                                                                        if (canPacket.PayloadSize < 2)
                                                                            break;
                                                                        _eventAggregator.GetEvent<CAN_Rx_GIUProgramMemoryEvent>().Publish(canPacket.PayloadBytes);

                                                                        break;
                                                                    case E_CANTypeGIUCommand.CommandAck:
                                                                        if (canPacket.PayloadSize == 3)
                                                                        {
                                                                            // A 3-byte ack publishes byte 1 only when byte 2 is
                                                                            // 0. Sizes 4 to 6 publish nothing, and sizes of 7 or
                                                                            // more publish the whole payload.
                                                                            if (canPacket.PayloadBytes[2] == 0)
                                                                                _eventAggregator.GetEvent<CAN_Rx_GIUCommandAckEvent>().Publish(canPacket.PayloadBytes[1]);
                                                                        }
                                                                        else if (canPacket.PayloadSize >= 7)
                                                                        {
                                                                            //Packet_Byte_2-[The unique CAN message identifier] Packet_Byte_3-[Command's result. 1 is success, 
                                                                            //NULL is failed]. If present, Packet_Byte_4-[The specific command's error code. Not present is success.] 
                                                                            //Packet_Byte_5-[Any specific command related data echoed from the command message.]
                                                                            _eventAggregator.GetEvent<CAN_Rx_GIUCommandAckWithDataEvent>().Publish(canPacket.PayloadBytes);
                                                                        }
                                                                        break;
                                                                }
                                                                break;
                                                            #endregion
                                                        }
                                                        break;
                                                    #region T-LUG 1
                                                    case E_CANModuleID.ExternalCANGPSGIU:
                                                        #region T-LUG 1 Module ID
                                                        switch ((E_CANTypeGIU)canPacket.MessageType)
                                                        {
                                                            case E_CANTypeGIU.NavData:
                                                                if (canPacket.PayloadSize < 1)
                                                                    break;
                                                                // Same assembly as the branch above, but the payload
                                                                // is read without the CANMessageService call.
                                                                switch (canPacket.PayloadBytes[0])
                                                                {
                                                                    case 0:
                                                                        GPSRxStart = DateTime.UtcNow +  CurrentStatus.UTCOffset;
                                                                        GPS1PosVelPacketRx = 0;
                                                                        if (canPacket.PayloadSize != 8)
                                                                            break;
                                                                        for (int i = 0; i < 7; i++)
                                                                            GPS1PosVelPacketArray[i + 0] = canPacket.PayloadBytes[i + 1];
                                                                        break;
                                                                    case 1:
                                                                        if (canPacket.PayloadSize != 8 || GPS1PosVelPacketRx != 0)
                                                                        {
                                                                            GPS1PosVelPacketRx = 0;
                                                                            break;
                                                                        }
                                                                        GPS1PosVelPacketRx = 1;
                                                                        for (int i = 0; i < 7; i++)
                                                                            GPS1PosVelPacketArray[i + 7] = canPacket.PayloadBytes[i + 1];
                                                                        break;
                                                                    case 2:
                                                                        if (canPacket.PayloadSize != 8 || GPS1PosVelPacketRx != 1)
                                                                        {
                                                                            GPS1PosVelPacketRx = 0;
                                                                            break;
                                                                        }
                                                                        GPS1PosVelPacketRx = 2;
                                                                        for (int i = 0; i < 7; i++)
                                                                            GPS1PosVelPacketArray[i + 14] = canPacket.PayloadBytes[i + 1];
                                                                        break;
                                                                    case 3:
                                                                        if (canPacket.PayloadSize != 8 || GPS1PosVelPacketRx != 2)
                                                                        {
                                                                            GPS1PosVelPacketRx = 0;
                                                                            break;
                                                                        }
                                                                        GPS1PosVelPacketRx = 3;
                                                                        for (int i = 0; i < 7; i++)
                                                                            GPS1PosVelPacketArray[i + 21] = canPacket.PayloadBytes[i + 1];
                                                                        break;
                                                                    case 4:
                                                                        if (canPacket.PayloadSize != 3 || GPS1PosVelPacketRx != 3)
                                                                        {
                                                                            GPS1PosVelPacketRx = 0;
                                                                            break;
                                                                        }

                                                                        GPS1PosVelPacketRx = 0;
                                                                        for (int i = 0; i < 2; i++)
                                                                            GPS1PosVelPacketArray[i + 28] = canPacket.PayloadBytes[i + 1];

                                                                        //Send GPS Packet
                                                                        var trk = new TrackingData(GPS1PosVelPacketArray, GPSRxStart, E_TrackingDataSource.GIU_TLug1_Source);
                                                                        _eventAggregator.GetEvent<CAN_Rx_GPSTrackingInformationUpdateEvent>().Publish(trk);
                                                                        break;
                                                                }
                                                                break;
                                                            case E_CANTypeGIU.Status:
                                                                if (canPacket.PayloadSize >= 3)
                                                                    _eventAggregator.GetEvent<CAN_Rx_GIUStatusEvent>().Publish(canPacket.PayloadBytes);

                                                                break;
                                                            case E_CANTypeGIU.Alive:
                                                                if (canPacket.PayloadSize != 0)
                                                                    break;
                                                                _eventAggregator.GetEvent<CAN_Rx_GIUAliveEvent>().Publish();
                                                                break;
                                                            case E_CANTypeGIU.KeyStatus:
                                                                if (canPacket.PayloadSize != 2)
                                                                    break;
                                                                if (canPacket.PayloadBytes[1] == 1)//Ack, Confirmation
                                                                {
                                                                    _eventAggregator.GetEvent<CAN_Rx_GIUDecoderConfirmationEvent>().Publish(canPacket.PayloadBytes[0]);
                                                                }
                                                                else //Alive
                                                                {
                                                                    _eventAggregator.GetEvent<CAN_Rx_GIUAliveEvent>().Publish();
                                                                }
                                                                break;
                                                            case E_CANTypeGIU.CharoutputusedforterminallikefunctionalityofNovatelsetupmenu:
                                                                if (canPacket.PayloadSize < 1)
                                                                    break;
                                                                var giuDebugChar = new byte[2];
                                                                giuDebugChar[1] = 0x00;
                                                                giuDebugChar[0] = canPacket.PayloadBytes[0];
                                                                _eventAggregator.GetEvent<CAN_Rx_GIUCharOutput>().Publish(BitConverter.ToChar(giuDebugChar, 0));

                                                                break;

                                                            case E_CANTypeGIU.Firmware:
                                                                if (canPacket.PayloadSize < 1)
                                                                    break;
                                                                switch ((E_CANTypeGIUCommand)canPacket.PayloadBytes[0])
                                                                {
                                                                    case E_CANTypeGIUCommand.FirmwareVersionRequest:
                                                                        if (canPacket.PayloadSize != 8)
                                                                            break;
                                                                        _eventAggregator.GetEvent<CAN_Rx_GIUFirmwareEvent>().Publish(canPacket.PayloadBytes);

                                                                        break;
                                                                    case E_CANTypeGIUCommand.ProgramMemoryCommand:
                                                                        if (canPacket.PayloadSize < 2)
                                                                            break;
                                                                        _eventAggregator.GetEvent<CAN_Rx_GIUProgramMemoryEvent>().Publish(canPacket.PayloadBytes);

                                                                        break;
                                                                    case E_CANTypeGIUCommand.CommandAck:
                                                                        if (canPacket.PayloadSize == 3)
                                                                        {
                                                                            if (canPacket.PayloadBytes[2] == 0)
                                                                                _eventAggregator.GetEvent<CAN_Rx_GIUCommandAckEvent>().Publish(canPacket.PayloadBytes[1]);
                                                                        }
                                                                        else if (canPacket.PayloadSize >= 7)
                                                                        {
                                                                            //Packet_Byte_2-[The unique CAN message identifier] Packet_Byte_3-[Command's result. 1 is success, 
                                                                            //NULL is failed]. If present, Packet_Byte_4-[The specific command's error code. Not present is success.] 
                                                                            //Packet_Byte_5-[Any specific command related data echoed from the command message.]
                                                                            _eventAggregator.GetEvent<CAN_Rx_GIUCommandAckWithDataEvent>().Publish(canPacket.PayloadBytes);
                                                                        }
                                                                        break;
                                                                }
                                                                break;
                                                            #endregion
                                                        }
                                                        break;
                                                    #endregion
                                                    case E_CANModuleID.GPS1PosVel:
                                                        switch (canPacket.MessageType)
                                                        {
                                                            case 0x01:
                                                            case 0x02:
                                                                if (canPacket.PayloadSize < 1)
                                                                    break;
                                                                // Same five-part assembly. Message types 0x01 and
                                                                // 0x02 share one sequence, and the type only picks
                                                                // the source tag when part 4 completes it.
                                                                switch (canPacket.PayloadBytes[0])
                                                                {
                                                                    case 0:
                                                                        GPSRxStart = DateTime.UtcNow + CurrentStatus.UTCOffset;
                                                                        GPS1PosVelPacketRx = 0;
                                                                        if (canPacket.PayloadSize != 8)
                                                                            break;
                                                                        for (int i = 0; i < 7; i++)
                                                                            GPS1PosVelPacketArray[i + 0] = canPacket.PayloadBytes[i + 1];
                                                                        break;
                                                                    case 1:
                                                                        if (canPacket.PayloadSize != 8 || GPS1PosVelPacketRx != 0)
                                                                        {
                                                                            GPS1PosVelPacketRx = 0;
                                                                            break;
                                                                        }
                                                                        GPS1PosVelPacketRx = 1;
                                                                        for (int i = 0; i < 7; i++)
                                                                            GPS1PosVelPacketArray[i + 7] = canPacket.PayloadBytes[i + 1];
                                                                        break;
                                                                    case 2:
                                                                        if (canPacket.PayloadSize != 8 || GPS1PosVelPacketRx != 1)
                                                                        {
                                                                            GPS1PosVelPacketRx = 0;
                                                                            break;
                                                                        }
                                                                        GPS1PosVelPacketRx = 2;
                                                                        for (int i = 0; i < 7; i++)
                                                                            GPS1PosVelPacketArray[i + 14] = canPacket.PayloadBytes[i + 1];
                                                                        break;
                                                                    case 3:
                                                                        if (canPacket.PayloadSize != 8 || GPS1PosVelPacketRx != 2)
                                                                        {
                                                                            GPS1PosVelPacketRx = 0;
                                                                            break;
                                                                        }
                                                                        GPS1PosVelPacketRx = 3;
                                                                        for (int i = 0; i < 7; i++)
                                                                            GPS1PosVelPacketArray[i + 21] = canPacket.PayloadBytes[i + 1];
                                                                        break;
                                                                    case 4:
                                                                        if (canPacket.PayloadSize != 3 || GPS1PosVelPacketRx != 3)
                                                                        {
                                                                            GPS1PosVelPacketRx = 0;
                                                                            break;
                                                                        }

                                                                        GPS1PosVelPacketRx = 0;
                                                                        for (int i = 0; i < 2; i++)
                                                                            GPS1PosVelPacketArray[i + 28] = canPacket.PayloadBytes[i + 1];

                                                                        //Send GPS Packet
                                                                        TrackingData trk;
                                                                        if (canPacket.MessageType == 0x01)
                                                                            trk = new TrackingData(GPS1PosVelPacketArray, GPSRxStart, E_TrackingDataSource.Lightbar_1_Source);
                                                                        else
                                                                            trk = new TrackingData(GPS1PosVelPacketArray, GPSRxStart, E_TrackingDataSource.Lightbar_2_Source);
                                                                        _eventAggregator.GetEvent<CAN_Rx_GPSTrackingInformationUpdateEvent>().Publish(trk);
                                                                        break;
                                                                }
                                                                break;
                                                            // These lightbar messages go out on events that
                                                            // other module branches also publish, so subscribers
                                                            // of those events receive lightbar payloads too.
                                                            case 0x00: //Lightbar Alive Message
                                                                if (canPacket.PayloadSize != 3)
                                                                    break;
                                                                //Display Alive time
                                                                _eventAggregator.GetEvent<CAN_Rx_GIUStatusEvent>().Publish(canPacket.PayloadBytes);
                                                                break;
                                                            case 0x03:
                                                                if (canPacket.PayloadSize != 4)
                                                                    break;
                                                                _eventAggregator.GetEvent<CAN_Rx_AIMMSIRSStatusEvent>().Publish(canPacket.PayloadBytes);
                                                                break;
                                                            case 0x04:
                                                                if (canPacket.PayloadSize != 8)
                                                                    break;
                                                                _eventAggregator.GetEvent<CAN_Rx_AIMMSCPSStatusEvent>().Publish(canPacket.PayloadBytes);
                                                                break;
                                                        }
                                                        break;
                                                    

                                                    #region Sniffer USB
                                                    case E_CANModuleID.CANSniffer:
                                                        switch ((E_CANTypeSniffer)canPacket.MessageType)
                                                        {
                                                            case E_CANTypeSniffer.USBStatus:
                                                                if (canPacket.PayloadSize == 1)
                                                                    _eventAggregator.GetEvent<CAN_Rx_SnifferUSBStatus>().Publish(canPacket.PayloadBytes);

                                                                break;
                                                            case E_CANTypeSniffer.ErrorStatus:
                                                                if (canPacket.PayloadSize == 2)
                                                                    _eventAggregator.GetEvent<CAN_Rx_SnifferErrorStatus>().Publish(canPacket.PayloadBytes);

                                                                break;
                                                        }
                                                        break;
                                                    #endregion

                                                    case E_CANModuleID.FalconuP:
                                                        switch ((E_CANTypeFromFalconuP)canPacket.MessageType)
                                                        {
                                                            case E_CANTypeFromFalconuP.Alive:
                                                                _eventAggregator.GetEvent<CAN_Rx_FalconuPAliveEvent>().Publish();
                                                                break;

                                                            case E_CANTypeFromFalconuP.DecoderReceived:
                                                                if (canPacket.PayloadSize == 0)
                                                                {
                                                                    _eventAggregator.GetEvent<CAN_Rx_FalconuPDecoderConfirmationEvent>().Publish();
                                                                }
                                                                break;

                                                            case E_CANTypeFromFalconuP.Heartbeat:
                                                                // No length check here. With fewer than 4 bytes
                                                                // ByteArrayToInt returns -1, and -1 / 1000 is 0 in
                                                                // integer division, so 0 is published. Example: 00
                                                                // 00 EA 60 is 60000 ms, giving 60.
                                                                var seconds = ByteArrayToInt(canPacket.PayloadBytes, 0) / 1000;
                                                                _eventAggregator.GetEvent<CAN_Rx_FalconuPHeartbeatEvent>().Publish(seconds);
                                                                break;

                                                            case E_CANTypeFromFalconuP.uPInfo:
                                                                if (canPacket.PayloadSize == 0)
                                                                    break;
                                                                switch ((E_CANInfoFromFalconuP)canPacket.PayloadBytes[0])
                                                                {
                                                                    case E_CANInfoFromFalconuP.HardwareVersion:
                                                                        // A 5-byte payload gives two big-endian 16-bit
                                                                        // values and a 7-byte payload gives three; the
                                                                        // unused slots stay 0.
                                                                        if (canPacket.PayloadSize == 5)
                                                                        {
                                                                            //Major, Minor, Build, Beta

                                                                            int[] falconOHardwareVer = new int[4];
                                                                            falconOHardwareVer[0] = ((canPacket.PayloadBytes[1] << 8) + canPacket.PayloadBytes[2]);
                                                                            falconOHardwareVer[1] = ((canPacket.PayloadBytes[3] << 8) + canPacket.PayloadBytes[4]);
                                                                            falconOHardwareVer[2] = 0;
                                                                            falconOHardwareVer[3] = 0;

                                                                            _eventAggregator.GetEvent<CAN_Rx_FalconuPHardwareVersionEvent>().Publish(falconOHardwareVer);
                                                                        }
                                                                        else if (canPacket.PayloadSize == 7)
                                                                        {
                                                                            //Major, Minor, Build, Beta

                                                                            int[] falconOHardwareVer = new int[4];
                                                                            falconOHardwareVer[0] = ((canPacket.PayloadBytes[1] << 8) + canPacket.PayloadBytes[2]);
                                                                            falconOHardwareVer[1] = ((canPacket.PayloadBytes[3] << 8) + canPacket.PayloadBytes[4]);
                                                                            falconOHardwareVer[2] = ((canPacket.PayloadBytes[5] << 8) + canPacket.PayloadBytes[6]);
                                                                            falconOHardwareVer[3] = 0;

                                                                            _eventAggregator.GetEvent<CAN_Rx_FalconuPHardwareVersionEvent>().Publish(falconOHardwareVer);
                                                                        }
                                                                        break;
                                                                    case E_CANInfoFromFalconuP.FirmwareVersion:
                                                                        if (canPacket.PayloadSize == 5)
                                                                        {
                                                                            //Version,Rev,Beta
                                                                            int[] falconOFirmwareVer = new int[4];
                                                                            // The 5-byte form fills slots 0 and 2 and leaves
                                                                            // slot 1 at 0. The 8-byte form fills all four slots,
                                                                            // with slot 3 taken from a single byte.
                                                                            falconOFirmwareVer[0] = ((canPacket.PayloadBytes[1] << 8) + canPacket.PayloadBytes[2]);
                                                                            falconOFirmwareVer[1] = 0;
                                                                            falconOFirmwareVer[2] = ((canPacket.PayloadBytes[3] << 8) + canPacket.PayloadBytes[4]);
                                                                            falconOFirmwareVer[3] = 0;

                                                                            _eventAggregator.GetEvent<CAN_Rx_FalconuPFirmwareVersionEvent>().Publish(falconOFirmwareVer);
                                                                        }
                                                                        else if (canPacket.PayloadSize == 8)
                                                                        {
                                                                            //Version,Rev,Beta
                                                                            int[] falconOFirmwareVer = new int[4];
                                                                            falconOFirmwareVer[0] = ((canPacket.PayloadBytes[1] << 8) + canPacket.PayloadBytes[2]);
                                                                            falconOFirmwareVer[1] = ((canPacket.PayloadBytes[3] << 8) + canPacket.PayloadBytes[4]);
                                                                            falconOFirmwareVer[2] = ((canPacket.PayloadBytes[5] << 8) + canPacket.PayloadBytes[6]);
                                                                            falconOFirmwareVer[3] = canPacket.PayloadBytes[7];

                                                                            _eventAggregator.GetEvent<CAN_Rx_FalconuPFirmwareVersionEvent>().Publish(falconOFirmwareVer);
                                                                        }
                                                                        break;

                                                                    case E_CANInfoFromFalconuP.I2CStatus:
                                                                        if (canPacket.PayloadSize == 6)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_FalconuPI2CStatusEvent>().Publish(canPacket.PayloadBytes);
                                                                        }
                                                                        break;
                                                                }
                                                                break;

                                                            case E_CANTypeFromFalconuP.Status:
                                                                if (canPacket.PayloadSize == 0)
                                                                    break;
                                                                CANMessageService.InsituObfuscatePayload(canPacket.PayloadBytes);
                                                                E_CANStatusFromFalconuP statusType = (E_CANStatusFromFalconuP)canPacket.PayloadBytes[0];
                                                                switch (statusType)
                                                                {
                                                                    case E_CANStatusFromFalconuP.Temperatures:
                                                                        if (canPacket.PayloadSize == 6)
                                                                        {
                                                                            // Byte 1 picks the quantity. Bytes 2 to 5 hold one
                                                                            // single-precision float in the machine's byte
                                                                            // order, which is little-endian on Windows. The
                                                                            // 6-byte check covers all of bytes 0 to 5.
                                                                            E_CANTypeFromFalconuPStatus systemStatusType = (E_CANTypeFromFalconuPStatus)canPacket.PayloadBytes[1];
                                                                            switch (systemStatusType)
                                                                            {
                                                                                case E_CANTypeFromFalconuPStatus.TempDCDC:
                                                                                    _eventAggregator.GetEvent<CAN_Rx_FalconuPTemperatureDCDCEvent>().Publish(BitConverter.ToSingle(canPacket.PayloadBytes, 2));
                                                                                    break;
                                                                                case E_CANTypeFromFalconuPStatus.TempLEDs:
                                                                                    _eventAggregator.GetEvent<CAN_Rx_FalconuPTemperatureLEDsEvent>().Publish(BitConverter.ToSingle(canPacket.PayloadBytes, 2));
                                                                                    break;
                                                                                case E_CANTypeFromFalconuPStatus.TempSerializer:
                                                                                    _eventAggregator.GetEvent<CAN_Rx_FalconuPTemperatureSerializerEvent>().Publish(BitConverter.ToSingle(canPacket.PayloadBytes, 2));
                                                                                    break;
                                                                                case E_CANTypeFromFalconuPStatus.TempGPS:
                                                                                    _eventAggregator.GetEvent<CAN_Rx_FalconuPTemperatureGPSEvent>().Publish(BitConverter.ToSingle(canPacket.PayloadBytes, 2));
                                                                                    break;
                                                                                case E_CANTypeFromFalconuPStatus.TempHumidity:
                                                                                    _eventAggregator.GetEvent<CAN_Rx_FalconuPTemperatureHumidityEvent>().Publish(BitConverter.ToSingle(canPacket.PayloadBytes, 2));
                                                                                    break;
                                                                                case E_CANTypeFromFalconuPStatus.Humidity:
                                                                                    _eventAggregator.GetEvent<CAN_Rx_FalconuPHumidityEvent>().Publish(BitConverter.ToSingle(canPacket.PayloadBytes, 2));
                                                                                    break;
                                                                                case E_CANTypeFromFalconuPStatus.GPSVoltage:
                                                                                    _eventAggregator.GetEvent<CAN_Rx_FalconuPGPSVoltageEvent>().Publish(BitConverter.ToSingle(canPacket.PayloadBytes, 2));
                                                                                    break;
                                                                                case E_CANTypeFromFalconuPStatus.GPSCurrent:
                                                                                    _eventAggregator.GetEvent<CAN_Rx_FalconuPGPSCurrentEvent>().Publish(BitConverter.ToSingle(canPacket.PayloadBytes, 2));
                                                                                    break;
                                                                                case E_CANTypeFromFalconuPStatus.Ext1Voltage:
                                                                                    _eventAggregator.GetEvent<CAN_Rx_FalconuPExt1VoltageEvent>().Publish(BitConverter.ToSingle(canPacket.PayloadBytes, 2));
                                                                                    break;
                                                                                case E_CANTypeFromFalconuPStatus.Ext1Current:
                                                                                    _eventAggregator.GetEvent<CAN_Rx_FalconuPExt1CurrentEvent>().Publish(BitConverter.ToSingle(canPacket.PayloadBytes, 2));
                                                                                    break;
                                                                                case E_CANTypeFromFalconuPStatus.Ext2Voltage:
                                                                                    _eventAggregator.GetEvent<CAN_Rx_FalconuPExt2VoltageEvent>().Publish(BitConverter.ToSingle(canPacket.PayloadBytes, 2));
                                                                                    break;
                                                                                case E_CANTypeFromFalconuPStatus.Ext2Current:
                                                                                    _eventAggregator.GetEvent<CAN_Rx_FalconuPExt2CurrentEvent>().Publish(BitConverter.ToSingle(canPacket.PayloadBytes, 2));
                                                                                    break;
                                                                                case E_CANTypeFromFalconuPStatus.COMMVoltage:
                                                                                    _eventAggregator.GetEvent<CAN_Rx_FalconuPCOMMVoltageEvent>().Publish(BitConverter.ToSingle(canPacket.PayloadBytes, 2));
                                                                                    break;
                                                                                case E_CANTypeFromFalconuPStatus.COMMCurrent:
                                                                                    _eventAggregator.GetEvent<CAN_Rx_FalconuPCOMMCurrentEvent>().Publish(BitConverter.ToSingle(canPacket.PayloadBytes, 2));
                                                                                    break;
                                                                                case E_CANTypeFromFalconuPStatus.SBCVoltage:
                                                                                    _eventAggregator.GetEvent<CAN_Rx_FalconuPSBCVoltageEvent>().Publish(BitConverter.ToSingle(canPacket.PayloadBytes, 2));
                                                                                    break;
                                                                                case E_CANTypeFromFalconuPStatus.SBCCurrent:
                                                                                    _eventAggregator.GetEvent<CAN_Rx_FalconuPSBCCurrentEvent>().Publish(BitConverter.ToSingle(canPacket.PayloadBytes, 2));
                                                                                    break;
                                                                                case E_CANTypeFromFalconuPStatus.DisplayVoltage:
                                                                                    _eventAggregator.GetEvent<CAN_Rx_FalconuPDisplayVoltageEvent>().Publish(BitConverter.ToSingle(canPacket.PayloadBytes, 2));
                                                                                    break;
                                                                                case E_CANTypeFromFalconuPStatus.DisplayCurrent:
                                                                                    _eventAggregator.GetEvent<CAN_Rx_FalconuPDisplayCurrentEvent>().Publish(BitConverter.ToSingle(canPacket.PayloadBytes, 2));
                                                                                    break;
                                                                                case E_CANTypeFromFalconuPStatus._12V_Voltage:
                                                                                    _eventAggregator.GetEvent<CAN_Rx_FalconuP12V_VoltageEvent>().Publish(BitConverter.ToSingle(canPacket.PayloadBytes, 2));
                                                                                    break;
                                                                                case E_CANTypeFromFalconuPStatus._12V_Current:
                                                                                    _eventAggregator.GetEvent<CAN_Rx_FalconuP12V_CurrentEvent>().Publish(BitConverter.ToSingle(canPacket.PayloadBytes, 2));
                                                                                    break;
                                                                                case E_CANTypeFromFalconuPStatus._3_3_VVoltage:
                                                                                    _eventAggregator.GetEvent<CAN_Rx_FalconuP3_3V_VoltageEvent>().Publish(BitConverter.ToSingle(canPacket.PayloadBytes, 2));
                                                                                    break;
                                                                                case E_CANTypeFromFalconuPStatus._3_3_VCurrent:
                                                                                    _eventAggregator.GetEvent<CAN_Rx_FalconuP3_3V_CurrentEvent>().Publish(BitConverter.ToSingle(canPacket.PayloadBytes, 2));
                                                                                    break;
                                                                                case E_CANTypeFromFalconuPStatus._5V_Voltage:
                                                                                    _eventAggregator.GetEvent<CAN_Rx_FalconuP5V_VoltageEvent>().Publish(BitConverter.ToSingle(canPacket.PayloadBytes, 2));
                                                                                    break;
                                                                                case E_CANTypeFromFalconuPStatus._5V_Current:
                                                                                    _eventAggregator.GetEvent<CAN_Rx_FalconuP5V_CurrentEvent>().Publish(BitConverter.ToSingle(canPacket.PayloadBytes, 2));
                                                                                    break;
                                                                            }
                                                                        }
                                                                        break;
                                                                }
                                                                break;
                                                            case E_CANTypeFromFalconuP.UserInputButton:
                                                                break;
                                                            case E_CANTypeFromFalconuP.UserEncoderRotation:
                                                                if (canPacket.PayloadSize != 2)
                                                                    break;
                                                                switch ((E_DashEncoderKnob)canPacket.PayloadBytes[0])
                                                                {
                                                                    case E_DashEncoderKnob.InnerRing:
                                                                        _eventAggregator.GetEvent<CAN_Rx_FalconEncoderInnerRingEvent>().Publish(canPacket.PayloadBytes[1]);
                                                                        break;
                                                                    case E_DashEncoderKnob.OuterRing:
                                                                        _eventAggregator.GetEvent<CAN_Rx_FalconEncoderOuterRingEvent>().Publish(canPacket.PayloadBytes[1]);
                                                                        break;
                                                                }
                                                                break;
                                                            case E_CANTypeFromFalconuP.ExtCANBusData:
                                                                if (canPacket.PayloadSize == 0)
                                                                    break;
                                                                var extCANDataSource = (E_FalconuPExtCANDataSourceForSetup)canPacket.PayloadBytes[0];
                                                                if (extCANDataSource == E_FalconuPExtCANDataSourceForSetup.AirRepairGate)
                                                                {
                                                                    _eventAggregator.GetEvent<CAN_Rx_AirRepairHeartbeatEvent>().Publish();
                                                                }
                                                                break;
                                                            case E_CANTypeFromFalconuP.SerialBusData:
                                                                if (canPacket.PayloadSize == 0)
                                                                    break;
                                                                CANMessageService.InsituObfuscatePayload(canPacket.PayloadBytes);
                                                                switch ((E_FalconuPSerialDataSource)canPacket.PayloadBytes[0])
                                                                {
                                                                    case E_FalconuPSerialDataSource.AgLaser:
                                                                        if (canPacket.PayloadSize != 5)
                                                                            break;
                                                                        _eventAggregator.GetEvent<CAN_Rx_FalconuPAgLaserEvent>().Publish(BitConverter.ToSingle(canPacket.PayloadBytes, 1));
                                                                        break;
                                                                    case E_FalconuPSerialDataSource.LegacyIntelliFlow:
                                                                        if (canPacket.PayloadSize >= 3)
                                                                        {
                                                                            // Byte 1 is tested against ascending bounds, and the
                                                                            // first bound it falls below picks the event. The
                                                                            // ranges are 0–31, 32–63, 64–103, 104–111, 112–119,
                                                                            // 120–127, 128–135 and 136–143; 144 and above
                                                                            // publish nothing. Example: 100 falls below 104 and
                                                                            // goes to the FC event.
                                                                            if (canPacket.PayloadBytes[1] < 32)
                                                                                _eventAggregator.GetEvent<CAN_Rx_LegacyIF_PDNT_Event>().Publish(canPacket.PayloadBytes);
                                                                            else if (canPacket.PayloadBytes[1] < 64)
                                                                                _eventAggregator.GetEvent<CAN_Rx_LegacyIF_Version_Event>().Publish(canPacket.PayloadBytes);
                                                                            else if (canPacket.PayloadBytes[1] < 104)
                                                                                _eventAggregator.GetEvent<CAN_Rx_LegacyIF_FC_Event>().Publish(canPacket.PayloadBytes);
                                                                            else if (canPacket.PayloadBytes[1] < 112)
                                                                                _eventAggregator.GetEvent<CAN_Rx_LegacyIF_OpenAck_Event>().Publish(canPacket.PayloadBytes);
                                                                            else if (canPacket.PayloadBytes[1] < 120)
                                                                                _eventAggregator.GetEvent<CAN_Rx_LegacyIF_CloseAck_Event>().Publish(canPacket.PayloadBytes);
                                                                            else if (canPacket.PayloadBytes[1] < 128)
                                                                                _eventAggregator.GetEvent<CAN_Rx_LegacyIF_TurnsOffAck_Event>().Publish();
                                                                            else if (canPacket.PayloadBytes[1] < 136)
                                                                                _eventAggregator.GetEvent<CAN_Rx_LegacyIF_TurnsOnAck_Event>().Publish(canPacket.PayloadBytes);
                                                                            else if (canPacket.PayloadBytes[1] < 144)
                                                                                _eventAggregator.GetEvent<CAN_Rx_LegacyIF_GotoADAck_Event>().Publish(canPacket.PayloadBytes);
                                                                        }
                                                                        break;
                                                                    case E_FalconuPSerialDataSource.AIMMS2030:
                                                                        if (canPacket.PayloadSize < 6)
                                                                            break;
                                                                        // Byte 1 packs three fields. Bit 7 picks a MET
                                                                        // packet (0) or an aircraft status packet (1), bits
                                                                        // 4 to 6 hold a sequence tag, and bits 0 to 3 hold
                                                                        // the part index. Data follows in bytes 2 to 7, and
                                                                        // every later part must carry the tag of its part 0.
                                                                        // Example: 0x92 is a status packet with tag 0x10,
                                                                        // part 2.
                                                                        switch (canPacket.PayloadBytes[1] & 0x80)
                                                                        {
                                                                            case 0x00:
                                                                                //MET packet, sent in three parts
                                                                                byte metSequence = (byte)(canPacket.PayloadBytes[1] & 0x70);
                                                                                // Three 6-byte parts fill the 18-byte MET array; a
                                                                                // part out of order or with a different tag drops
                                                                                // the assembly.
                                                                                switch (canPacket.PayloadBytes[1] & 0x0F)
                                                                                {
                                                                                    case 0:
                                                                                        AIMMS2030METPacketRx = 0;
                                                                                        if (canPacket.PayloadSize != 8)
                                                                                            break;
                                                                                        AIMMS2030METPacketSequence = metSequence;
                                                                                        for (int i = 0; i < 6; i++)
                                                                                            AIMMS2030METPacketArray[i] = canPacket.PayloadBytes[i + 2];
                                                                                        break;
                                                                                    case 1:
                                                                                        if (canPacket.PayloadSize != 8 || AIMMS2030METPacketRx != 0 || metSequence != AIMMS2030METPacketSequence)
                                                                                        {
                                                                                            AIMMS2030METPacketRx = 0;
                                                                                            break;
                                                                                        }
                                                                                        AIMMS2030METPacketRx = 1;
                                                                                        for (int i = 0; i < 6; i++)
                                                                                            AIMMS2030METPacketArray[i + 6] = canPacket.PayloadBytes[i + 2];
                                                                                        break;
                                                                                    case 2:
                                                                                        if (canPacket.PayloadSize != 8 || AIMMS2030METPacketRx != 1 || metSequence != AIMMS2030METPacketSequence)
                                                                                        {
                                                                                            AIMMS2030METPacketRx = 255;
                                                                                            break;
                                                                                        }
                                                                                        AIMMS2030METPacketRx = 255;
                                                                                        for (int i = 0; i < 6; i++)
                                                                                            AIMMS2030METPacketArray[i + 12] = canPacket.PayloadBytes[i + 2];

                                                                                        var metData = new AIMMSData(AIMMS2030METPacketArray, E_AIMMSType.AIMMS2030);
                                                                                        _eventAggregator.GetEvent<CAN_Rx_AIMMS2030InformationUpdateEvent>().Publish(metData);
                                                                                        break;
                                                                                }
                                                                                break;
                                                                            case 0x80:
                                                                                //Aircraft status packet, sent in six parts
                                                                                byte statusSequence = (byte)(canPacket.PayloadBytes[1] & 0x70);
                                                                                // Parts 0 to 4 each carry six bytes, into offsets 0,
                                                                                // 6, 12, 18 and 24. Part 5 carries five bytes into
                                                                                // offset 30, making 35 bytes in all. Part 5 must be
                                                                                // 7 bytes long and the others 8. MET and status
                                                                                // packets keep separate state, so the two kinds may
                                                                                // interleave.
                                                                                switch (canPacket.PayloadBytes[1] & 0x0F)
                                                                                {
                                                                                    case 0:
                                                                                        AIMMS2030AircraftStatusPacketRx = 0;
                                                                                        if (canPacket.PayloadSize != 8)
                                                                                            break;
                                                                                        AIMMS2030AircraftStatusPacketSequence = statusSequence;
                                                                                        for (int i = 0; i < 6; i++)
                                                                                            AIMMS2030AircraftStatusPacketArray[i] = canPacket.PayloadBytes[i + 2];
                                                                                        break;
                                                                                    case 1:
                                                                                        if (canPacket.PayloadSize != 8 || AIMMS2030AircraftStatusPacketRx != 0 || statusSequence != AIMMS2030AircraftStatusPacketSequence)
                                                                                        {
                                                                                            AIMMS2030AircraftStatusPacketRx = 255;
                                                                                            break;
                                                                                        }
                                                                                        AIMMS2030AircraftStatusPacketRx = 1;
                                                                                        for (int i = 0; i < 6; i++)
                                                                                            AIMMS2030AircraftStatusPacketArray[i + 6] = canPacket.PayloadBytes[i + 2];
                                                                                        break;
                                                                                    case 2:
                                                                                        if (canPacket.PayloadSize != 8 || AIMMS2030AircraftStatusPacketRx != 1 || statusSequence != AIMMS2030AircraftStatusPacketSequence)
                                                                                        {
                                                                                            AIMMS2030AircraftStatusPacketRx = 255;
                                                                                            break;
                                                                                        }
                                                                                        AIMMS2030AircraftStatusPacketRx = 2;
                                                                                        for (int i = 0; i < 6; i++)
                                                                                            AIMMS2030AircraftStatusPacketArray[i + 12] = canPacket.PayloadBytes[i + 2];
                                                                                        break;
                                                                                    case 3:
                                                                                        if (canPacket.PayloadSize != 8 || AIMMS2030AircraftStatusPacketRx != 2 || statusSequence != AIMMS2030AircraftStatusPacketSequence)
                                                                                        {
                                                                                            AIMMS2030AircraftStatusPacketRx = 255;
                                                                                            break;
                                                                                        }
                                                                                        AIMMS2030AircraftStatusPacketRx = 3;
                                                                                        for (int i = 0; i < 6; i++)
                                                                                            AIMMS2030AircraftStatusPacketArray[i + 18] = canPacket.PayloadBytes[i + 2];
                                                                                        break;
                                                                                    case 4:
                                                                                        if (canPacket.PayloadSize != 8 || AIMMS2030AircraftStatusPacketRx != 3 || statusSequence != AIMMS2030AircraftStatusPacketSequence)
                                                                                        {
                                                                                            AIMMS2030AircraftStatusPacketRx = 255;
                                                                                            break;
                                                                                        }
                                                                                        AIMMS2030AircraftStatusPacketRx = 4;
                                                                                        for (int i = 0; i < 6; i++)
                                                                                            AIMMS2030AircraftStatusPacketArray[i + 24] = canPacket.PayloadBytes[i + 2];
                                                                                        break;
                                                                                    case 5:
                                                                                        if (canPacket.PayloadSize != 7 || AIMMS2030AircraftStatusPacketRx != 4 || statusSequence != AIMMS2030AircraftStatusPacketSequence)
                                                                                        {
                                                                                            AIMMS2030AircraftStatusPacketRx = 255;
                                                                                            break;
                                                                                        }
                                                                                        AIMMS2030AircraftStatusPacketRx = 255;
                                                                                        for (int i = 0; i < 5; i++)
                                                                                            AIMMS2030AircraftStatusPacketArray[i + 30] = canPacket.PayloadBytes[i + 2];

                                                                                        var aircraftStatusData = new AIMMSData(AIMMS2030AircraftStatusPacketArray, E_AIMMSType.AIMMS2030);
                                                                                        _eventAggregator.GetEvent<CAN_Rx_AIMMS2030InformationUpdateEvent>().Publish(aircraftStatusData);
                                                                                        break;
                                                                                }
                                                                                break;
                                                                        }
                                                                        break;
                                                                    case E_FalconuPSerialDataSource.Micronair:
                                                                        if (canPacket.PayloadSize != 8)
                                                                            break;
                                                                        // Byte 1 selects set and half: 0 and 1 are the two
                                                                        // halves of the first set, 2 and 3 of the second.
                                                                        // Byte 2 is a sequence value that the second half
                                                                        // must repeat. Bytes 3 to 7 are five data bytes per
                                                                        // half, ten per set. A first half always restarts
                                                                        // its set. The set is published as index 0 or 1 once
                                                                        // its second half arrives.
                                                                        switch (canPacket.PayloadBytes[1])
                                                                        {
                                                                            case 0:
                                                                                MicronairSet1PacketRx = 0;
                                                                                MicronairSet1PacketSequence = canPacket.PayloadBytes[2];
                                                                                for (int i = 0; i < 5; i++)
                                                                                    MicronairSet1PacketArray[i] = canPacket.PayloadBytes[i + 3];
                                                                                break;
                                                                            case 1:
                                                                                if (MicronairSet1PacketRx != 0 || canPacket.PayloadBytes[2] != MicronairSet1PacketSequence)
                                                                                {
                                                                                    MicronairSet1PacketRx = 255;
                                                                                    break;
                                                                                }
                                                                                MicronairSet1PacketRx = 255;
                                                                                for (int i = 0; i < 5; i++)
                                                                                    MicronairSet1PacketArray[i + 5] = canPacket.PayloadBytes[i + 3];

                                                                                var micronairSet1 = new MicronairData(MicronairSet1PacketArray, 0, MicronairSet1PacketSequence);
                                                                                _eventAggregator.GetEvent<CAN_Rx_MicronairInformationUpdateEvent>().Publish(micronairSet1);
                                                                                break;
                                                                            case 2:
                                                                                MicronairSet2PacketRx = 0;
                                                                                MicronairSet2PacketSequence = canPacket.PayloadBytes[2];
                                                                                for (int i = 0; i < 5; i++)
                                                                                    MicronairSet2PacketArray[i] = canPacket.PayloadBytes[i + 3];
                                                                                break;
                                                                            case 3:
                                                                                if (MicronairSet2PacketRx != 0 || canPacket.PayloadBytes[2] != MicronairSet2PacketSequence)
                                                                                {
                                                                                    MicronairSet2PacketRx = 255;
                                                                                    break;
                                                                                }
                                                                                MicronairSet2PacketRx = 255;
                                                                                for (int i = 0; i < 5; i++)
                                                                                    MicronairSet2PacketArray[i + 5] = canPacket.PayloadBytes[i + 3];

                                                                                var micronairSet2 = new MicronairData(MicronairSet2PacketArray, 1, MicronairSet2PacketSequence);
                                                                                _eventAggregator.GetEvent<CAN_Rx_MicronairInformationUpdateEvent>().Publish(micronairSet2);
                                                                                break;
                                                                        }
                                                                        break;
                                                                    case E_FalconuPSerialDataSource.TranslandFireII:
                                                                        if (canPacket.PayloadSize == 2)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_TranslandFireII_Event>().Publish(canPacket.PayloadBytes[1]);
                                                                        }
                                                                        break;
                                                                    case E_FalconuPSerialDataSource.NMEA:
                                                                        if (canPacket.PayloadSize != 8)
                                                                            break;
                                                                        // Serial GPS carries six data bytes per part,
                                                                        // starting at byte 2. Five parts land at offsets 0,
                                                                        // 6, 12, 18 and 24 to fill the same 30 bytes. The
                                                                        // 8-byte check above covers every part, and the
                                                                        // buffer and state are shared with the module GPS
                                                                        // branches.
                                                                        switch (canPacket.PayloadBytes[1])
                                                                        {
                                                                            case 0:
                                                                                GPSRxStart = DateTime.UtcNow + CurrentStatus.UTCOffset;
                                                                                GPS1PosVelPacketRx = 0;
                                                                                for (int i = 0; i < 6; i++)
                                                                                    GPS1PosVelPacketArray[i] = canPacket.PayloadBytes[i + 2];
                                                                                break;
                                                                            case 1:
                                                                                if (GPS1PosVelPacketRx != 0)
                                                                                {
                                                                                    GPS1PosVelPacketRx = 0;
                                                                                    break;
                                                                                }
                                                                                GPS1PosVelPacketRx = 1;
                                                                                for (int i = 0; i < 6; i++)
                                                                                    GPS1PosVelPacketArray[i + 6] = canPacket.PayloadBytes[i + 2];
                                                                                break;
                                                                            case 2:
                                                                                if (GPS1PosVelPacketRx != 1)
                                                                                {
                                                                                    GPS1PosVelPacketRx = 0;
                                                                                    break;
                                                                                }
                                                                                GPS1PosVelPacketRx = 2;
                                                                                for (int i = 0; i < 6; i++)
                                                                                    GPS1PosVelPacketArray[i + 12] = canPacket.PayloadBytes[i + 2];
                                                                                break;
                                                                            case 3:
                                                                                if (GPS1PosVelPacketRx != 2)
                                                                                {
                                                                                    GPS1PosVelPacketRx = 0;
                                                                                    break;
                                                                                }
                                                                                GPS1PosVelPacketRx = 3;
                                                                                for (int i = 0; i < 6; i++)
                                                                                    GPS1PosVelPacketArray[i + 18] = canPacket.PayloadBytes[i + 2];
                                                                                break;
                                                                            case 4:
                                                                                if (GPS1PosVelPacketRx != 3)
                                                                                {
                                                                                    GPS1PosVelPacketRx = 0;
                                                                                    break;
                                                                                }
                                                                                GPS1PosVelPacketRx = 0;
                                                                                for (int i = 0; i < 6; i++)
                                                                                    GPS1PosVelPacketArray[i + 24] = canPacket.PayloadBytes[i + 2];

                                                                                //Send GPS Packet
                                                                                var trk = new TrackingData(GPS1PosVelPacketArray, GPSRxStart, E_TrackingDataSource.FalconuPSerial_Source);
                                                                                _eventAggregator.GetEvent<CAN_Rx_GPSTrackingInformationUpdateEvent>().Publish(trk);
                                                                                break;
                                                                        }
                                                                        break;
                                                                }
                                                                break;
                                                            case E_CANTypeFromFalconuP.ButtonEvent:
                                                                if (canPacket.PayloadSize != 2)
                                                                    break;
                                                                // Big-endian 16-bit button code, so 01 02 gives 258;
                                                                // codes not listed below publish nothing.
                                                                var encoderValue = canPacket.PayloadBytes[0] * 256 + canPacket.PayloadBytes[1];
                                                                switch ((E_ButtonEventType)encoderValue)
                                                                {
                                                                    case E_ButtonEventType.Increment_Rise:
                                                                        _eventAggregator.GetEvent<CAN_Rx_FalconuPIncrementButtonDown>().Publish();

                                                                        break;
                                                                    case E_ButtonEventType.Increment_Fall:
                                                                        _eventAggregator.GetEvent<CAN_Rx_FalconuPIncrementButtonUp>().Publish();

                                                                        break;
                                                                    case E_ButtonEventType.Decrement_Rise:
                                                                        _eventAggregator.GetEvent<CAN_Rx_FalconuPDecrementButtonDown>().Publish();

                                                                        break;
                                                                    case E_ButtonEventType.Decrement_Fall:
                                                                        _eventAggregator.GetEvent<CAN_Rx_FalconuPDecrementButtonUp>().Publish();

                                                                        break;
                                                                    case E_ButtonEventType.TopHat_Up_Rise:
                                                                        _eventAggregator.GetEvent<CAN_Rx_FalconTH_UpButtonDown>().Publish();
                                                                        break;
                                                                    case E_ButtonEventType.TopHat_Up_Fall:
                                                                        _eventAggregator.GetEvent<CAN_Rx_FalconTH_UpButtonUp>().Publish();
                                                                        break;
                                                                    case E_ButtonEventType.TopHat_Right_Rise:
                                                                        _eventAggregator.GetEvent<CAN_Rx_FalconTH_RightButtonDown>().Publish();
                                                                        break;
                                                                    case E_ButtonEventType.TopHat_Right_Fall:
                                                                        _eventAggregator.GetEvent<CAN_Rx_FalconTH_RightButtonUp>().Publish();
                                                                        break;
                                                                    case E_ButtonEventType.TopHat_Down_Rise:
                                                                        _eventAggregator.GetEvent<CAN_Rx_FalconTH_DownButtonDown>().Publish();
                                                                        break;
                                                                    case E_ButtonEventType.TopHat_Down_Fall:
                                                                        _eventAggregator.GetEvent<CAN_Rx_FalconTH_DownButtonUp>().Publish();
                                                                        break;
                                                                    case E_ButtonEventType.TopHat_Left_Rise:
                                                                        _eventAggregator.GetEvent<CAN_Rx_FalconTH_LeftButtonDown>().Publish();
                                                                        break;
                                                                    case E_ButtonEventType.TopHat_Left_Fall:
                                                                        _eventAggregator.GetEvent<CAN_Rx_FalconTH_LeftButtonUp>().Publish();
                                                                        break;
                                                                    case E_ButtonEventType.TopHat_Center_Rise:
                                                                        _eventAggregator.GetEvent<CAN_Rx_FalconTH_CenterButtonDown>().Publish();
                                                                        break;
                                                                    case E_ButtonEventType.TopHat_Center_Fall:
                                                                        _eventAggregator.GetEvent<CAN_Rx_FalconTH_CenterButtonUp>().Publish();
                                                                        break;
                                                                    case E_ButtonEventType.COMIO1_Input_Rise:
                                                                        _eventAggregator.GetEvent<CAN_Rx_FalconuPCOMIO1InputDown>().Publish();
                                                                        break;
                                                                    case E_ButtonEventType.COMIO1_Input_Fall:
                                                                        _eventAggregator.GetEvent<CAN_Rx_FalconuPCOMIO1InputUp>().Publish();
                                                                        break;
                                                                    case E_ButtonEventType.FalconO2_IO2_Input_IsTransmit:
                                                                        break;
                                                                    case E_ButtonEventType.COMInput1_Rise:
                                                                        _eventAggregator.GetEvent<CAN_Rx_FalconuPCOMInput1Down>().Publish();
                                                                        break;
                                                                    case E_ButtonEventType.COMInput1_Fall:
                                                                        _eventAggregator.GetEvent<CAN_Rx_FalconuPCOMInput1Up>().Publish();
                                                                        break;
                                                                    case E_ButtonEventType.Flowmeter_Rise:
                                                                        _eventAggregator.GetEvent<CAN_Rx_FalconuPFlowmeterDown>().Publish();
                                                                        break;
                                                                    case E_ButtonEventType.Flowmeter_Fall:
                                                                        _eventAggregator.GetEvent<CAN_Rx_FalconuPFlowmeterUp>().Publish();
                                                                        break;

                                                                }
                                                                break;

                                                            case E_CANTypeFromFalconuP.InputStateEvent:
                                                                if (canPacket.PayloadSize < 2)
                                                                    break;
                                                                _eventAggregator.GetEvent<CAN_Rx_FalconuPInputState>().Publish(canPacket.PayloadBytes);
                                                                break;
                                                        }
                                                        break;
                                                    //From IF3 -------------------------------------------------------------
                                                    case E_CANModuleID.Lightbar:
                                                        switch ((E_CANTypeFromLightbar)canPacket.MessageType)
                                                        {
                                                            case E_CANTypeFromLightbar.Alive:
                                                                _eventAggregator.GetEvent<CAN_Rx_LightbarAliveEvent>().Publish();
                                                                break;
                                                            case E_CANTypeFromLightbar.Heartbeat:
                                                                // Same conversion as the decoder time above:
                                                                // milliseconds, big-endian, whole seconds published,
                                                                // and 0 when fewer than 4 bytes arrive.
                                                                var seconds = ByteArrayToInt(canPacket.PayloadBytes, 0) / 1000;
                                                                _eventAggregator.GetEvent<CAN_Rx_LightbarHeartbeatEvent>().Publish(seconds);
                                                                break;
                                                            case E_CANTypeFromLightbar.HardwareVersionInfo:
                                                                // The length picks the format. 4 bytes give the
                                                                // hardware version plus a 2-byte firmware on the old
                                                                // event. 8 bytes give the hardware version plus
                                                                // three big-endian 16-bit firmware values. 2 bytes
                                                                // give the hardware version only.
                                                                if (canPacket.PayloadSize == 4)
                                                                {
                                                                    byte[] lightbarHardware = new byte[2];
                                                                    lightbarHardware[0] = canPacket.PayloadBytes[0];
                                                                    lightbarHardware[1] = canPacket.PayloadBytes[1];
                                                                    _eventAggregator.GetEvent<CAN_Rx_LightbarHardwareVersionEvent>().Publish(lightbarHardware);

                                                                    byte[] lightbarFirmware = new byte[2];
                                                                    lightbarFirmware[0] = canPacket.PayloadBytes[2];
                                                                    lightbarFirmware[1] = canPacket.PayloadBytes[3];
                                                                    _eventAggregator.GetEvent<CAN_Rx_LightbarFirmwareVersionOldEvent>().Publish(lightbarFirmware);
                                                                }
                                                                else if (canPacket.PayloadSize == 8)
                                                                {
                                                                    byte[] lightbarHardware = new byte[2];
                                                                    lightbarHardware[0] = canPacket.PayloadBytes[0];
                                                                    lightbarHardware[1] = canPacket.PayloadBytes[1];
                                                                    _eventAggregator.GetEvent<CAN_Rx_LightbarHardwareVersionEvent>().Publish(lightbarHardware);

                                                                    int[] lightbarFirmware = new int[3];
                                                                    lightbarFirmware[0] = ((canPacket.PayloadBytes[2] << 8) + canPacket.PayloadBytes[3]);
                                                                    lightbarFirmware[1] = ((canPacket.PayloadBytes[4] << 8) + canPacket.PayloadBytes[5]);
                                                                    lightbarFirmware[2] = ((canPacket.PayloadBytes[6] << 8) + canPacket.PayloadBytes[7]);
                                                                    _eventAggregator.GetEvent<CAN_Rx_LightbarFirmwareVersionEvent>().Publish(lightbarFirmware);
                                                                }
                                                                else if (canPacket.PayloadSize == 2)
                                                                {
                                                                    byte[] lightbarHardware = new byte[2];
                                                                    lightbarHardware[0] = canPacket.PayloadBytes[0];
                                                                    lightbarHardware[1] = canPacket.PayloadBytes[1];
                                                                    _eventAggregator.GetEvent<CAN_Rx_LightbarHardwareVersionEvent>().Publish(lightbarHardware);
                                                                }
                                                                break;
                                                            case E_CANTypeFromLightbar.FirmwareVersionInfo:
                                                                if (canPacket.PayloadSize == 7)
                                                                {

                                                                    //Major, Minor, Build, Revision
                                                                    int[] lightbarFirmware = new int[4];
                                                                    lightbarFirmware[0] = ((canPacket.PayloadBytes[0] << 8) + canPacket.PayloadBytes[1]);
                                                                    lightbarFirmware[1] = ((canPacket.PayloadBytes[2] << 8) + canPacket.PayloadBytes[3]);
                                                                    lightbarFirmware[2] = ((canPacket.PayloadBytes[4] << 8) + canPacket.PayloadBytes[5]);
                                                                    lightbarFirmware[3] = canPacket.PayloadBytes[6];
                                                                    _eventAggregator.GetEvent<CAN_Rx_LightbarFirmwareVersionEvent>().Publish(lightbarFirmware);
                                                                }
                                                                break;
                                                            case E_CANTypeFromLightbar.DecoderReceived:
                                                                if (canPacket.PayloadSize == 0)
                                                                {
                                                                    _eventAggregator.GetEvent<CAN_Rx_LightbarDecoderConfirmationEvent>().Publish();
                                                                }
                                                                break;
                                                        }
                                                        break;
                                                    case E_CANModuleID.FlowController:
                                                        switch ((E_CANTypeFromFlowController)canPacket.MessageType)
                                                        {
                                                            case E_CANTypeFromFlowController.Alive:
                                                                CurrentStatus.PrimaryPulsesOkay = true;
                                                                _eventAggregator.GetEvent<CAN_Rx_IF3AliveEvent>().Publish();
                                                                break;

                                                            case E_CANTypeFromFlowController.Heartbeat:
                                                                if (canPacket.PayloadSize == 4)
                                                                {
                                                                    var seconds = ByteArrayToInt(canPacket.PayloadBytes, 0) / 1000;
                                                                    _eventAggregator.GetEvent<CAN_Rx_IF3HeartbeatEvent>().Publish(seconds);
                                                                }
                                                                break;
                                                            case E_CANTypeFromFlowController.DecoderReceived:
                                                                if (canPacket.PayloadSize == 0)
                                                                {
                                                                    _eventAggregator.GetEvent<CAN_Rx_IF3DecoderConfirmation>().Publish();
                                                                }
                                                                break;

                                                            case E_CANTypeFromFlowController.Acknowledge:
                                                                if (canPacket.PayloadSize == 1)
                                                                {
                                                                    switch ((E_CANFlowControlSetup)canPacket.PayloadBytes[0])
                                                                    {
                                                                        case E_CANFlowControlSetup.SetOpModeDryCal:
                                                                            _eventAggregator.GetEvent<CAN_Rx_IF3OpModeConfirmation>().Publish();
                                                                            break;


                                                                        case E_CANFlowControlSetup.SetSwath:
                                                                            _eventAggregator.GetEvent<CAN_Rx_IF3SwathConfirmation>().Publish();
                                                                            break;
                                                                        case E_CANFlowControlSetup.SetUpDnStepsDry:
                                                                            _eventAggregator.GetEvent<CAN_Rx_IF3GPSTrimConfirmation>().Publish();

                                                                            break;
                                                                        case E_CANFlowControlSetup.SetOperationalAndTaskModes:
                                                                            _eventAggregator.GetEvent<CAN_Rx_IF3DryOpTaskModesConfirmation>().Publish();

                                                                            break;
                                                                        case E_CANFlowControlSetup.SetDryGPSSpeedsAndMaxGateLevels:
                                                                            _eventAggregator.GetEvent<CAN_Rx_IF3GPSSpeedsAndMaxGateLevelsConfirmation>().Publish();

                                                                            break;
                                                                        case E_CANFlowControlSetup.SetUpDnStepsPrimary:
                                                                            _eventAggregator.GetEvent<Events.CAN_Rx_IF3PrimaryTrimToggleConfirmation>().Publish();

                                                                            break;
                                                                        case E_CANFlowControlSetup.SetUpDnStepsDual:
                                                                            break;
                                                                        case E_CANFlowControlSetup.SetDirectLiquidCommandsPrimary:
                                                                            _eventAggregator.GetEvent<CAN_Rx_IF3DirectLiquidCommandsPrimaryConfirmation>().Publish();

                                                                            break;
                                                                        case E_CANFlowControlSetup.SetDirectLiquidCommandsDual:
                                                                            break;
                                                                    }
                                                                }
                                                                break;

                                                            case E_CANTypeFromFlowController.Info:
                                                                if (canPacket.PayloadSize == 0)
                                                                    break;
                                                                switch ((E_CANInfoFromFlowController)canPacket.PayloadBytes[0])
                                                                {
                                                                    case E_CANInfoFromFlowController.HardwareVersion:
                                                                        if (canPacket.PayloadSize == 8)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_IF3HardwareVersionEvent>().Publish(canPacket.PayloadBytes);
                                                                        }
                                                                        break;
                                                                    case E_CANInfoFromFlowController.HardwareDateOfMfg:
                                                                        if (canPacket.PayloadSize == 4)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_IF3HardwareDateofMfgEvent>().Publish(canPacket.PayloadBytes);
                                                                        }
                                                                        break;
                                                                    case E_CANInfoFromFlowController.HardwareSN:
                                                                        if (canPacket.PayloadSize == 7)
                                                                        {
                                                                            int v1 = 0;
                                                                            int v2 = 0;
                                                                            int v3 = 0;
                                                                            // The serial number is packed BCD, two digits per
                                                                            // byte with the high nibble first. Byte 1 gives v1,
                                                                            // bytes 2 to 4 give v2, and bytes 5 and 6 give v3.
                                                                            // Example: bytes 12 34 56 78 09 87 give
                                                                            // "12.345678.987", since leading zeros are not kept.
                                                                            // Nibbles above 9 are added as if they were digits,
                                                                            // so 0x1A counts as 20.
                                                                            v1 += canPacket.PayloadBytes[1] & 0b00001111;
                                                                            v1 += ((canPacket.PayloadBytes[1] >> 4) & 0b00001111) * 10;

                                                                            v2 += canPacket.PayloadBytes[4] & 0b00001111;
                                                                            v2 += ((canPacket.PayloadBytes[4] >> 4) & 0b00001111) * 10;
                                                                            v2 += (canPacket.PayloadBytes[3] & 0b00001111) * 100;
                                                                            v2 += ((canPacket.PayloadBytes[3] >> 4) & 0b00001111) * 1000;
                                                                            v2 += (canPacket.PayloadBytes[2] & 0b00001111) * 10000;
                                                                            v2 += ((canPacket.PayloadBytes[2] >> 4) & 0b00001111) * 100000;

                                                                            v3 += canPacket.PayloadBytes[6] & 0b00001111;
                                                                            v3 += ((canPacket.PayloadBytes[6] >> 4) & 0b00001111) * 10;
                                                                            v3 += (canPacket.PayloadBytes[5] & 0b00001111) * 100;
                                                                            v3 += ((canPacket.PayloadBytes[5] >> 4) & 0b00001111) * 1000;

                                                                            _eventAggregator.GetEvent<CAN_Rx_IF3HardwareSNEvent>().Publish($"{v1}.{v2}.{v3}");
                                                                        }
                                                                        break;
                                                                    case E_CANInfoFromFlowController.FirmwareVersion:
                                                                        if (canPacket.PayloadSize == 7)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_IF3FirmwareVersionEventOld>().Publish(canPacket.PayloadBytes);
                                                                        }
                                                                        break;
                                                                    case E_CANInfoFromFlowController.FirmwareVersionNew:
                                                                        if (canPacket.PayloadSize >= 7)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_IF3FirmwareVersionEvent>().Publish(canPacket.PayloadBytes);
                                                                        }
                                                                        break;
                                                                    case E_CANInfoFromFlowController.Uptime:
                                                                        if (canPacket.PayloadSize == 3)
                                                                        {
                                                                            int sec = 0;
                                                                            // Uptime is big-endian 16-bit from bytes 1 and 2, so
                                                                            // 01 2C gives 300, with a maximum of 65535.
                                                                            sec += canPacket.PayloadBytes[2];
                                                                            sec += canPacket.PayloadBytes[1] << 8;
                                                                            _eventAggregator.GetEvent<CAN_Rx_IF3UpTimeEvent>().Publish(sec);
                                                                        }
                                                                        break;
                                                                    case E_CANInfoFromFlowController.Unlock0:
                                                                    case E_CANInfoFromFlowController.Unlock1:
                                                                    case E_CANInfoFromFlowController.Unlock2:
                                                                    case E_CANInfoFromFlowController.Unlock3:
                                                                        if (canPacket.PayloadSize == 5)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_IF3UnlocksEvent>().Publish(canPacket.PayloadBytes);
                                                                        }
                                                                        break;
                                                                }
                                                                break;
                                                            case E_CANTypeFromFlowController.Status:
                                                                if (canPacket.PayloadSize < 1)
                                                                    break;
                                                                CANMessageService.InsituObfuscatePayload(canPacket.PayloadBytes);
                                                                E_CANStatusFromFlowController isType = (E_CANStatusFromFlowController)canPacket.PayloadBytes[0];
                                                                switch (isType)
                                                                {
                                                                    case E_CANStatusFromFlowController.ConnectionStatus:
                                                                        if (canPacket.PayloadSize == 4)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_IF3ConnectionStatusEvent>().Publish(canPacket.PayloadBytes);
                                                                        }
                                                                        break;
                                                                    case E_CANStatusFromFlowController.Diagnostics:
                                                                        if (canPacket.PayloadSize == 7)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_IF3DiagnosticsEvent>().Publish(canPacket.PayloadBytes);
                                                                        }

                                                                        break;
                                                                    case E_CANStatusFromFlowController.CANStats:
                                                                        if (canPacket.PayloadSize == 7)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_IF3CANStatsEvent>().Publish(canPacket.PayloadBytes);
                                                                        }

                                                                        break;
                                                                    case E_CANStatusFromFlowController.HardwareSystemWarnings:
                                                                        if (canPacket.PayloadSize == 7)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_IF3WarningsEvent>().Publish(canPacket.PayloadBytes);
                                                                        }
                                                                        break;
                                                                    case E_CANStatusFromFlowController.UpDnToggleSwitchStepsPrimary:
                                                                        if (canPacket.PayloadSize == 3)
                                                                        {
                                                                            // Bytes 1 and 2 form a big-endian 16-bit value in
                                                                            // thousandths, and values above 32768 have 65536
                                                                            // subtracted. Example: FF FF gives -0.001 and 03 E8
                                                                            // gives 1.0, while exactly 80 00 stays at +32.768.
                                                                            if (canPacket.PayloadBytes[1] * 256 + canPacket.PayloadBytes[2] > Math.Pow(2, 15))
                                                                            {
                                                                                _eventAggregator.GetEvent<CAN_Rx_IF3PrimaryTrimUpdateEvent>().Publish((float)(canPacket.PayloadBytes[1] * 256 + canPacket.PayloadBytes[2] - Math.Pow(2, 16)) / 1000);
                                                                            }
                                                                            else
                                                                            {
                                                                                _eventAggregator.GetEvent<CAN_Rx_IF3PrimaryTrimUpdateEvent>().Publish((canPacket.PayloadBytes[1] * 256 + canPacket.PayloadBytes[2]) / 1000f);
                                                                            }
                                                                        }

                                                                        break;
                                                                    case E_CANStatusFromFlowController.UpDnToggleSwitchStepsDual:
                                                                        if (canPacket.PayloadSize == 3)
                                                                        {

                                                                            // Same scaling as the primary trim but with no sign
                                                                            // conversion, so FF FF gives 65.535.
                                                                            _eventAggregator.GetEvent<CAN_Rx_IF3DualTrimUpdateEvent>().Publish((float)(canPacket.PayloadBytes[1] * 256 + canPacket.PayloadBytes[2]) / 1000);
                                                                        }

                                                                        break;
                                                                    case E_CANStatusFromFlowController.UpDnToggleSwitchAndGPSStepsDry:
                                                                        if (canPacket.PayloadSize == 2)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_IF3DryTrimUpdateEvent>().Publish(canPacket.PayloadBytes[1]);
                                                                        }
                                                                        else if(canPacket.PayloadSize == 3)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_IF3DryTrimAndGPSUpdateEvent>().Publish(canPacket.PayloadBytes);
                                                                        }
                                                                        break;
                                                                }
                                                                break;
                                                            case E_CANTypeFromFlowController.CurrentPrimaryEncoder:
                                                                if (canPacket.PayloadSize != 2)
                                                                    break;
                                                                CANMessageService.InsituObfuscatePayload(canPacket.PayloadBytes);
                                                                // Big-endian 16-bit encoder value published as uint;
                                                                // 01 00 gives 256.
                                                                _eventAggregator.GetEvent<CAN_Rx_IF3PrimaryEncoderEvent>().Publish(canPacket.PayloadBytes[0] * 256u + canPacket.PayloadBytes[1]);
                                                                break;
                                                            case E_CANTypeFromFlowController.CurrentDualEncoder:
                                                                if (canPacket.PayloadSize != 2)
                                                                    break;
                                                                CANMessageService.InsituObfuscatePayload(canPacket.PayloadBytes);
                                                                _eventAggregator.GetEvent<CAN_Rx_IF3DualEncoderEvent>().Publish(canPacket.PayloadBytes[0] * 256u + canPacket.PayloadBytes[1]);
                                                                break;
                                                            case E_CANTypeFromFlowController.PrimaryAppliedRate:
                                                                if (canPacket.PayloadSize != 8)
                                                                    break;
                                                                CANMessageService.InsituObfuscatePayload(canPacket.PayloadBytes);
                                                                _eventAggregator.GetEvent<CAN_Rx_IF3PrimaryRatesEvent>().Publish(canPacket.PayloadBytes);
                                                                break;
                                                            case E_CANTypeFromFlowController.DualAppliedRate:
                                                                if (canPacket.PayloadSize != 8)
                                                                    break;
                                                                CANMessageService.InsituObfuscatePayload(canPacket.PayloadBytes);
                                                                _eventAggregator.GetEvent<CAN_Rx_IF3DualRatesEvent>().Publish(canPacket.PayloadBytes);
                                                                break;
                                                            case E_CANTypeFromFlowController.BoomState:
                                                                if (canPacket.PayloadSize != 1)
                                                                    break;
                                                                CANMessageService.InsituObfuscatePayload(canPacket.PayloadBytes);
                                                                _eventAggregator.GetEvent<CAN_Rx_IF3BoomStateEvent>().Publish(canPacket.PayloadBytes[0]);
                                                                break;
                                                            case E_CANTypeFromFlowController.LiquidStatus:
                                                                if (canPacket.PayloadSize < 1)
                                                                    break;
                                                                CANMessageService.InsituObfuscatePayload(canPacket.PayloadBytes);
                                                                var liquidStatusType = (E_CANLiquidStatusFromFlowController)canPacket.PayloadBytes[0];
                                                                switch (liquidStatusType)
                                                                {
                                                                    case E_CANLiquidStatusFromFlowController.PrimaryCumulativeTurbinePulses:
                                                                        if (canPacket.PayloadSize != 5)
                                                                            break;
                                                                        // Big-endian 32-bit count from the four payload
                                                                        // positions named in E_FlowControllerParams.
                                                                        // Example: 00 01 00 00 at those positions gives
                                                                        // 65536.
                                                                        UInt32 useCount = ((UInt32)canPacket.PayloadBytes[(int)E_FlowControllerParams.PrimaryTurbinePulsesTotal_1l1b] << 24 & 0xff000000) |
                                                                                          ((UInt32)canPacket.PayloadBytes[(int)E_FlowControllerParams.PrimaryTurbinePulsesTotal_2lb] << 16 & 0x00ff0000) |
                                                                                          ((UInt32)canPacket.PayloadBytes[(int)E_FlowControllerParams.PrimaryTurbinePulsesTotal_3lb] << 8 & 0x0000ff00) |
                                                                                          ((UInt32)canPacket.PayloadBytes[(int)E_FlowControllerParams.PrimaryTurbinePulsesTotal_4lb] & 0x000000ff);

                                                                        _eventAggregator.GetEvent<CAN_Rx_IF3PrimaryCumTurbinePulsesEvent>().Publish(useCount);
                                                                        break;
                                                                    case E_CANLiquidStatusFromFlowController.DualCumulativeTurbinePulses:
                                                                        if (canPacket.PayloadSize != 5)
                                                                            break;
                                                                        UInt32 dualCount = ((UInt32)canPacket.PayloadBytes[(int)E_FlowControllerParams.DualTurbinePulsesTotal_1l1b] << 24 & 0xff000000) |
                                                                                           ((UInt32)canPacket.PayloadBytes[(int)E_FlowControllerParams.DualTurbinePulsesTotal_1l2b] << 16 & 0x00ff0000) |
                                                                                           ((UInt32)canPacket.PayloadBytes[(int)E_FlowControllerParams.DualTurbinePulsesTotal_1l3b] << 8 & 0x0000ff00) |
                                                                                           ((UInt32)canPacket.PayloadBytes[(int)E_FlowControllerParams.DualTurbinePulsesTotal_1l4b] & 0x000000ff);
                                                                        _eventAggregator.GetEvent<CAN_Rx_IF3DualCumTurbinePulsesEvent>().Publish(dualCount);
                                                                        break;
                                                                    case E_CANLiquidStatusFromFlowController.HopperCumulativeTurbinePulses:
                                                                        if (canPacket.PayloadSize != 5)
                                                                            break;
                                                                        UInt32 hopperCount = ((UInt32)canPacket.PayloadBytes[(int)E_FlowControllerParams.HopperTurbinePulsesTotal_1l1b] << 24 & 0xff000000) |
                                                                                             ((UInt32)canPacket.PayloadBytes[(int)E_FlowControllerParams.HopperTurbinePulsesTotal_1l2b] << 16 & 0x00ff0000) |
                                                                                             ((UInt32)canPacket.PayloadBytes[(int)E_FlowControllerParams.HopperTurbinePulsesTotal_1l3b] << 8 & 0x0000ff00) |
                                                                                             ((UInt32)canPacket.PayloadBytes[(int)E_FlowControllerParams.HopperTurbinePulsesTotal_1l4b] & 0x000000ff);
                                                                        _eventAggregator.GetEvent<CAN_Rx_IF3HopperCumTurbinePulsesEvent>().Publish(hopperCount);
                                                                        break;
                                                                    case E_CANLiquidStatusFromFlowController.PrimaryBoomPressure:
                                                                        if (canPacket.PayloadSize != 3)
                                                                            break;
                                                                        // Pressure in tenths: a big-endian 16-bit value
                                                                        // divided by 10, so 01 F4 gives 50.0.
                                                                        var primaryLiquidPressure = (((canPacket.PayloadBytes[(int)E_FlowControllerParams.Primary_LIQUID_PRESSURE_1_COARSE_LBS] << 8) & 0xff00) | ((canPacket.PayloadBytes[(int)E_FlowControllerParams.Primary_LIQUID_PRESSURE_2_FINE_LBS]) & 0x00ff))/ 10.0;
                                                                        _eventAggregator.GetEvent<CAN_Rx_IF3PrimaryPressureEvent>().Publish(primaryLiquidPressure);
                                                                        break;
                                                                    case E_CANLiquidStatusFromFlowController.DualBoomPressure:
                                                                        if (canPacket.PayloadSize != 3)
                                                                            break;
                                                                        var dualLiquidPressure = (((canPacket.PayloadBytes[ (int)E_FlowControllerParams.Dual_LIQUID_PRESSURE_1_COARSE_LBS] << 8) & 0xff00) | ((canPacket.PayloadBytes[ (int)E_FlowControllerParams.Dual_LIQUID_PRESSURE_2_FINE_LBS]) & 0x00ff)) / 10.0;
                                                                        _eventAggregator.GetEvent<CAN_Rx_IF3DualPressureEvent>().Publish(dualLiquidPressure);
                                                                        break;
                                                                    case E_CANLiquidStatusFromFlowController.StandardDeviationPrimary:
                                                                        if (canPacket.PayloadSize != 2)
                                                                            break;
                                                                        _eventAggregator.GetEvent<CAN_Rx_IF3PrimaryMaxStandardDeviationEvent>().Publish(canPacket.PayloadBytes[(int)E_FlowControllerParams.Primary_LIQUID_MAX_STD_DEV]);
                                                                        break;
                                                                    case E_CANLiquidStatusFromFlowController.StandardDeviationDual:
                                                                        if (canPacket.PayloadSize != 2)
                                                                            break;
                                                                        _eventAggregator.GetEvent<CAN_Rx_IF3DualMaxStandardDeviationEvent>().Publish(canPacket.PayloadBytes[(int)E_FlowControllerParams.Primary_LIQUID_MAX_STD_DEV]);
                                                                        break;
                                                                }
                                                                break;

                                                            case E_CANTypeFromFlowController.GateEncoderPosition:
                                                                if (canPacket.PayloadSize != 2)
                                                                    break;
                                                                CANMessageService.InsituObfuscatePayload(canPacket.PayloadBytes);
                                                                _eventAggregator.GetEvent<CAN_Rx_IF3DryEncoderEvent>().Publish(canPacket.PayloadBytes[0] * 256u + canPacket.PayloadBytes[1]);
                                                                break;

                                                            case E_CANTypeFromFlowController.DryStatus:
                                                                if (canPacket.PayloadSize == 4)
                                                                {
                                                                    CANMessageService.InsituObfuscatePayload(canPacket.PayloadBytes);
                                                                    _eventAggregator.GetEvent<CAN_Rx_IF3DryStatusEvent>().Publish(canPacket.PayloadBytes);
                                                                }
                                                                break;

                                                            case E_CANTypeFromFlowController.GateCalibrationStatus:
                                                                if (canPacket.PayloadSize < 1)
                                                                    break;

                                                                CANMessageService.InsituObfuscatePayload(canPacket.PayloadBytes);
                                                                var dryCalibStatus = (E_CANDryCalibrationStatusFromFlowController)canPacket.PayloadBytes[0];
                                                                switch (dryCalibStatus)
                                                                {
                                                                    case E_CANDryCalibrationStatusFromFlowController.CalibrationComplete:
                                                                        if (canPacket.PayloadSize == 4)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_IF3DryGateAutoTuneComplete>().Publish(canPacket.PayloadBytes);
                                                                        }
                                                                        break;
                                                                    case E_CANDryCalibrationStatusFromFlowController.CalibrationProgress:
                                                                        if (canPacket.PayloadSize == 2)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_IF3DryGateAutoTuneProgress>().Publish(canPacket.PayloadBytes);
                                                                        }
                                                                        break;
                                                                }
                                                                break;
                                                            case E_CANTypeFromFlowController.GateCalibrationInfo:
                                                                if (canPacket.PayloadSize < 1)
                                                                    break;

                                                                CANMessageService.InsituObfuscatePayload(canPacket.PayloadBytes);
                                                                var dryCalibrationStatus = (E_CANDryCalibrationInfoFromFlowController)canPacket.PayloadBytes[0];
                                                                switch (dryCalibrationStatus)
                                                                {
                                                                    case E_CANDryCalibrationInfoFromFlowController.Motor_1_Override_ActuatorIndexZero_Size0:
                                                                    case E_CANDryCalibrationInfoFromFlowController.ExerciseMotor:
                                                                        if (canPacket.PayloadSize == 4)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_IF3DryGateCalibrationInfo>().Publish(canPacket.PayloadBytes);
                                                                        }
                                                                        break;
                                                                    case E_CANDryCalibrationInfoFromFlowController.RequestHealthReport:
                                                                        if (canPacket.PayloadSize == 2)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_IF3DryGateCalibrationInfo>().Publish(canPacket.PayloadBytes);
                                                                        }
                                                                        break;
                                                                    case E_CANDryCalibrationInfoFromFlowController.AnnunciatorCalibrationClose:
                                                                    case E_CANDryCalibrationInfoFromFlowController.AnnunciatorCalibrationOpen:
                                                                    case E_CANDryCalibrationInfoFromFlowController.AnnunciatorQueryCalibrationQOpen:
                                                                    case E_CANDryCalibrationInfoFromFlowController.AnnunciatorQueryCalibrationQClose:
                                                                    case E_CANDryCalibrationInfoFromFlowController.AnnunciatorQueryCalibrationQZero:
                                                                    case E_CANDryCalibrationInfoFromFlowController.AnnunciatorCalibrationZero:
                                                                    case E_CANDryCalibrationInfoFromFlowController.AnnunciatorRequestDataCancelledDuplicate:
                                                                    case E_CANDryCalibrationInfoFromFlowController.GateSettingResolutions:
                                                                    case E_CANDryCalibrationInfoFromFlowController.MotorMovedToIndex:
                                                                    case E_CANDryCalibrationInfoFromFlowController.Motor_1_Size0:
                                                                    case E_CANDryCalibrationInfoFromFlowController.Motor_2_Override_ActuatorIndexZero_Size0:
                                                                    case E_CANDryCalibrationInfoFromFlowController.Motor_2_Override_Size0:
                                                                    case E_CANDryCalibrationInfoFromFlowController.Motor_3_Override_ActuatorIndexZero_Size0:
                                                                    case E_CANDryCalibrationInfoFromFlowController.Motor_3_Size0:
                                                                    case E_CANDryCalibrationInfoFromFlowController.Motor_4_Override_ActuatorIndexZero_Size0:
                                                                    case E_CANDryCalibrationInfoFromFlowController.Motor_4_Override_Size0:
                                                                    case E_CANDryCalibrationInfoFromFlowController.Motor_5_Override_ActuatorIndexZero_Size0:
                                                                    case E_CANDryCalibrationInfoFromFlowController.Motor_5_Size0:
                                                                    case E_CANDryCalibrationInfoFromFlowController.Motor_6_Override_ActuatorIndexZero_Size0:
                                                                    case E_CANDryCalibrationInfoFromFlowController.Motor_6_Override_Size0:
                                                                    case E_CANDryCalibrationInfoFromFlowController.Motor_7_Override_ActuatorIndexZero_Size0:
                                                                    case E_CANDryCalibrationInfoFromFlowController.Motor_7_Size0:
                                                                    case E_CANDryCalibrationInfoFromFlowController.Motor_Index_1_Size5:
                                                                    case E_CANDryCalibrationInfoFromFlowController.Motor_Index_2_Size5:
                                                                    case E_CANDryCalibrationInfoFromFlowController.Motor_Index_3_Size5:
                                                                    case E_CANDryCalibrationInfoFromFlowController.Motor_Index_4_Size5:
                                                                    case E_CANDryCalibrationInfoFromFlowController.Motor_Index_5_Size5:
                                                                    case E_CANDryCalibrationInfoFromFlowController.Motor_Index_6_Size5:
                                                                    case E_CANDryCalibrationInfoFromFlowController.Motor_Index_7_Size5:
                                                                        if (canPacket.PayloadSize == 5)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_IF3DryGateCalibrationInfo>().Publish(canPacket.PayloadBytes);
                                                                        }
                                                                        break;
                                                                }
                                                                break;


                                                            case E_CANTypeFromFlowController.GateCalibrationHealth:
                                                                if (canPacket.PayloadSize < 1)
                                                                    break;
                                                                CANMessageService.InsituObfuscatePayload(canPacket.PayloadBytes);
                                                                var calHealthType = (E_CANCalibrationHealthFromFlowController)canPacket.PayloadBytes[0];
                                                                switch (calHealthType)
                                                                {
                                                                    case E_CANCalibrationHealthFromFlowController.TimeToTargetMeanMedian:
                                                                    case E_CANCalibrationHealthFromFlowController.TimeToTargetMinMax:
                                                                    case E_CANCalibrationHealthFromFlowController.MaxOvershootMeanMedian:
                                                                    case E_CANCalibrationHealthFromFlowController.MaxOvershootMinMax:
                                                                        if (canPacket.PayloadSize == 5)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_IF3DryGateCalibrationHealth>().Publish(canPacket.PayloadBytes);
                                                                        }

                                                                        break;
                                                                    case E_CANCalibrationHealthFromFlowController.Overshoots:
                                                                        if (canPacket.PayloadSize == 6)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_IF3DryGateCalibrationHealth>().Publish(canPacket.PayloadBytes);
                                                                        }
                                                                        break;
                                                                }
                                                                break;
                                                            case E_CANTypeFromFlowController.GateSettings:
                                                                if (canPacket.PayloadSize < 1)
                                                                    break;
                                                                CANMessageService.InsituObfuscatePayload(canPacket.PayloadBytes);
                                                                var gateSetupType = (E_CANGateSettingsFromFlowController)canPacket.PayloadBytes[0];
                                                                switch (gateSetupType)
                                                                {
                                                                    case E_CANGateSettingsFromFlowController.SoftAndLatched:
                                                                    case E_CANGateSettingsFromFlowController.GateOperatingLimits:
                                                                        if (canPacket.PayloadSize == 5)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_IF3DryGateSettings>().Publish(canPacket.PayloadBytes);
                                                                        }

                                                                        break;
                                                                    case E_CANGateSettingsFromFlowController.GatePhysicalMax:
                                                                        if (canPacket.PayloadSize == 3)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_IF3DryGateSettings>().Publish(canPacket.PayloadBytes);
                                                                        }
                                                                        break;

                                                                    case E_CANGateSettingsFromFlowController.EncoderAndDevices:
                                                                    case E_CANGateSettingsFromFlowController.GateTimeouts:
                                                                        if (canPacket.PayloadSize == 6)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_IF3DryGateSettings>().Publish(canPacket.PayloadBytes);
                                                                        }
                                                                        break;
                                                                }
                                                                break;

                                                            case E_CANTypeFromFlowController.PrimarySettings:
                                                                if (canPacket.PayloadSize < 1)
                                                                    break;
                                                                CANMessageService.InsituObfuscatePayload(canPacket.PayloadBytes);
                                                                var primarySetupType = (E_CANPrimarySettingsFromFlowController)canPacket.PayloadBytes[0];
                                                                switch (primarySetupType)
                                                                {
                                                                    case E_CANPrimarySettingsFromFlowController.ZCalAndTAD:
                                                                        if (canPacket.PayloadSize == 6)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_IF3LiquidPrimarySettings>().Publish(canPacket.PayloadBytes);
                                                                        }

                                                                        break;
                                                                    case E_CANPrimarySettingsFromFlowController.FlowPG:
                                                                    case E_CANPrimarySettingsFromFlowController.PositionPG:
                                                                    case E_CANPrimarySettingsFromFlowController.CloseOpenEncoder:
                                                                        if (canPacket.PayloadSize == 5)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_IF3LiquidPrimarySettings>().Publish(canPacket.PayloadBytes);
                                                                        }
                                                                        break;
                                                                    case E_CANPrimarySettingsFromFlowController.FlowTAndDevices:
                                                                        if (canPacket.PayloadSize == 4)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_IF3LiquidPrimarySettings>().Publish(canPacket.PayloadBytes);
                                                                        }
                                                                        break;
                                                                    case E_CANPrimarySettingsFromFlowController.PositionT:
                                                                        if (canPacket.PayloadSize == 3)
                                                                        {
                                                                            _eventAggregator.GetEvent<CAN_Rx_IF3LiquidPrimarySettings>().Publish(canPacket.PayloadBytes);
                                                                        }
                                                                        break;
                                                                }
                                                                break;

                                                            case E_CANTypeFromFlowController.DualSettings:
                                                                if (canPacket.PayloadSize < 1)
                                                                    break;
                                                                var DualSetupType = (E_CANDualSettingsFromFlowController)canPacket.PayloadBytes[0];
                                                                switch (DualSetupType)
                                                                {
                                                                    case E_CANDualSettingsFromFlowController.ZCalAndTAD:
                                                                        if (canPacket.PayloadSize == 6)
                                                                        {
                                                                        }
                                                                        break;
                                                                    case E_CANDualSettingsFromFlowController.FlowPG:
                                                                        if (canPacket.PayloadSize == 5)
                                                                        {
                                                                        }
                                                                        break;
                                                                    case E_CANDualSettingsFromFlowController.FlowTAndDevices:
                                                                        if (canPacket.PayloadSize == 4)
                                                                        {
                                                                        }
                                                                        break;
                                                                    case E_CANDualSettingsFromFlowController.PositionPG:
                                                                        if (canPacket.PayloadSize == 5)
                                                                        {
                                                                        }
                                                                        break;
                                                                    case E_CANDualSettingsFromFlowController.PositionT:
                                                                        if (canPacket.PayloadSize == 3)
                                                                        {
                                                                        }
                                                                        break;
                                                                }
                                                                break;
                                                            case E_CANTypeFromFlowController.HopperSettings:
                                                                if (canPacket.PayloadSize < 1)
                                                                    break;
                                                                var FC3_hopperType = (E_CANHopperSettingsFromFlowController)canPacket.PayloadBytes[0];
                                                                switch (FC3_hopperType)
                                                                {
                                                                    case E_CANHopperSettingsFromFlowController.ZCalAndDevices:
                                                                        if (canPacket.PayloadSize == 6)
                                                                        {

                                                                        }
                                                                        break;

                                                                }
                                                                break;
                                                        }
                                                        break;
                                                    case E_CANModuleID.TLElectricGate:
                                                        switch ((E_CANTypeFromTLElecGate)canPacket.MessageType)
                                                        {
                                                            case E_CANTypeFromTLElecGate.StatusAndWarningsFromG4Version:
                                                                if (canPacket.PayloadSize != 8)
                                                                    break;
                                                                CANMessageService.InsituObfuscatePayload(canPacket.PayloadBytes);
                                                                _eventAggregator.GetEvent<CAN_Rx_TLElectGateG4VersionStatusAndWarningsEvent>().Publish(canPacket.PayloadBytes);
                                                                break;
                                                            case E_CANTypeFromTLElecGate.Info:
                                                                if (canPacket.PayloadSize <= 0)
                                                                    break;
                                                                CANMessageService.InsituObfuscatePayload(canPacket.PayloadBytes);
                                                                _eventAggregator.GetEvent<CAN_Rx_TLElectGateG4VersionInfoEvent>().Publish(canPacket.PayloadBytes);
                                                                break;
                                                        }
                                                        break;
                                                    case E_CANModuleID.FalconDisplay:
                                                        switch ((E_CANTypeFromFalconDisplay)canPacket.MessageType)
                                                        {

                                                            case E_CANTypeFromFalconDisplay.Alive:
                                                                _eventAggregator.GetEvent<CAN_Rx_FalconDisplayAliveEvent>().Publish();
                                                                break;
                                                            case E_CANTypeFromFalconDisplay.DecoderReceived:
                                                                if (canPacket.PayloadSize == 0)
                                                                {
                                                                    _eventAggregator.GetEvent<CAN_Rx_FalconDisplayDecoderConfirmationEvent>().Publish();
                                                                }
                                                                break;
                                                            case E_CANTypeFromFalconDisplay.Heartbeat:
                                                                if (canPacket.PayloadSize < 3)
                                                                    break;
                                                                int seconds = canPacket.PayloadBytes[0] * 256 + canPacket.PayloadBytes[1];
                                                                _eventAggregator.GetEvent<CAN_Rx_FalconDisplayHeartbeatEvent>().Publish(new object[] { seconds, canPacket.PayloadBytes[2] });
                                                                break;
                                                            case E_CANTypeFromFalconDisplay.UserEncoderRotation:
                                                                if (canPacket.PayloadSize != 2)
                                                                    break;
                                                                switch ((E_DashEncoderKnob)canPacket.PayloadBytes[0])
                                                                {
                                                                    case E_DashEncoderKnob.InnerRing:
                                                                        _eventAggregator.GetEvent<CAN_Rx_FalconEncoderInnerRingEvent>().Publish(canPacket.PayloadBytes[1]);

                                                                        break;
                                                                    case E_DashEncoderKnob.OuterRing:
                                                                        _eventAggregator.GetEvent<CAN_Rx_FalconEncoderOuterRingEvent>().Publish(canPacket.PayloadBytes[1]);

                                                                        break;
                                                                }
                                                                break;

                                                            case E_CANTypeFromFalconDisplay.ButtonEvent:
                                                                if (canPacket.PayloadSize != 2)
                                                                    break;
                                                                int buttonValue = canPacket.PayloadBytes[0] * 256 + canPacket.PayloadBytes[1];
                                                                switch ((E_ButtonEventType)buttonValue)
                                                                {
                                                                    case E_ButtonEventType.Encoder_Button_Rise:
                                                                        _eventAggregator.GetEvent<CAN_Rx_FalconDisplayEncoderButtonDown>().Publish();
                                                                        break;
                                                                    case E_ButtonEventType.Encoder_Button_Fall:
                                                                        _eventAggregator.GetEvent<CAN_Rx_FalconDisplayEncoderButtonUp>().Publish();
                                                                        break;
                                                                }
                                                                break;
                                                            case E_CANTypeFromFalconDisplay.Info:
                                                                if (canPacket.PayloadSize == 0)
                                                                    break;
                                                                switch ((E_CANInfoFromFalconDisplay)canPacket.PayloadBytes[0])
                                                                {
                                                                    case E_CANInfoFromFalconDisplay.HardwareVersion:
                                                                        if (canPacket.PayloadSize == 8)
                                                                        {

                                                                            int[] falconDisplayHardwareVer = new int[4];
                                                                            falconDisplayHardwareVer[0] = ((canPacket.PayloadBytes[1] << 8) + canPacket.PayloadBytes[2]);
                                                                            falconDisplayHardwareVer[1] = ((canPacket.PayloadBytes[3] << 8) + canPacket.PayloadBytes[4]);
                                                                            falconDisplayHardwareVer[2] = ((canPacket.PayloadBytes[5] << 8) + canPacket.PayloadBytes[6]);
                                                                            falconDisplayHardwareVer[3] = canPacket.PayloadBytes[7];

                                                                            _eventAggregator.GetEvent<CAN_Rx_FalconDisplayHardwareVersionEvent>().Publish(falconDisplayHardwareVer);
                                                                        }
                                                                        break;
                                                                    case E_CANInfoFromFalconDisplay.FirmwareVersion:
                                                                        if (canPacket.PayloadSize == 8)
                                                                        {
                                                                            //Major, Minor, Build, Beta

                                                                            int[] falconDisplayFirmwareVer = new int[4];
                                                                            falconDisplayFirmwareVer[0] = ((canPacket.PayloadBytes[1] << 8) + canPacket.PayloadBytes[2]);
                                                                            falconDisplayFirmwareVer[1] = ((canPacket.PayloadBytes[3] << 8) + canPacket.PayloadBytes[4]);
                                                                            falconDisplayFirmwareVer[2] = ((canPacket.PayloadBytes[5] << 8) + canPacket.PayloadBytes[6]);
                                                                            falconDisplayFirmwareVer[3] = canPacket.PayloadBytes[7];

                                                                            _eventAggregator.GetEvent<CAN_Rx_FalconDisplayFirmwareVersionEvent>().Publish(falconDisplayFirmwareVer);
                                                                        }
                                                                        break;
                                                                }
                                                                break;
                                                            case E_CANTypeFromFalconDisplay.TemperatureStatus:
                                                                //Falcon Display Temperature
                                                                if (canPacket.PayloadSize != 4)
                                                                    break;
                                                                _eventAggregator.GetEvent<CAN_Rx_FalconDisplayTemperatureEvent>().Publish(BitConverter.ToSingle(canPacket.PayloadBytes, 0));
                                                                break;
                                                        }
                                                        break;
                                                    case E_CANModuleID.FalconFlowControl:
                                                        switch ((E_CANTypeFromFalconFlow)canPacket.MessageType)
                                                        {
                                                            case E_CANTypeFromFalconFlow.Status:
                                                                CANMessageService.InsituObfuscatePayload(canPacket.PayloadBytes);
                                                                if (canPacket.PayloadSize == 3)
                                                                {
                                                                    _eventAggregator.GetEvent<CAN_Rx_FalconFlowStatusEvent>().Publish(canPacket.PayloadBytes);
                                                                }
                                                                break;
                                                            case E_CANTypeFromFalconFlow.ValveStatus:
                                                                CANMessageService.InsituObfuscatePayload(canPacket.PayloadBytes);
                                                                if (canPacket.PayloadSize == 2)
                                                                {
                                                                    _eventAggregator.GetEvent<CAN_Rx_FalconFlowValveStatusEvent>().Publish(canPacket.PayloadBytes);
                                                                }
                                                                break;
                                                            case E_CANTypeFromFalconFlow.Acks:
                                                                CANMessageService.InsituObfuscatePayload(canPacket.PayloadBytes);
                                                                if (canPacket.PayloadSize == 5)
                                                                {
                                                                    _eventAggregator.GetEvent<CAN_Rx_FalconFlowAckEvent>().Publish(canPacket.PayloadBytes);
                                                                }
                                                                break;
                                                            case E_CANTypeFromFalconFlow.ActualRates:
                                                                CANMessageService.InsituObfuscatePayload(canPacket.PayloadBytes);
                                                                if (canPacket.PayloadSize == 8)
                                                                {
                                                                    _eventAggregator.GetEvent<CAN_Rx_FalconFlowActualRatesEvent>().Publish(canPacket.PayloadBytes);
                                                                }
                                                                break;
                                                            case E_CANTypeFromFalconFlow.FFlow_Com_Reset:
                                                                break;
                                                            case E_CANTypeFromFalconFlow.ECUHeaderInfo:
                                                                if (canPacket.PayloadSize != 2)
                                                                    break;
                                                                CANMessageService.InsituObfuscatePayload(canPacket.PayloadBytes);
                                                                _eventAggregator.GetEvent<CAN_Rx_FalconFlowECUHeaderInfoEvent>().Publish(canPacket.PayloadBytes);
                                                                break;
                                                            case E_CANTypeFromFalconFlow.ECUHeaderData:
                                                                if (canPacket.PayloadSize != 8)
                                                                    break;
                                                                CANMessageService.InsituObfuscatePayload(canPacket.PayloadBytes);
                                                                _eventAggregator.GetEvent<CAN_Rx_FalconFlowECUHeaderDataEvent>().Publish(canPacket.PayloadBytes);
                                                                break;
                                                            case E_CANTypeFromFalconFlow.SWHeaderInfo:
                                                                if (canPacket.PayloadSize != 2)
                                                                    break;
                                                                CANMessageService.InsituObfuscatePayload(canPacket.PayloadBytes);
                                                                _eventAggregator.GetEvent<CAN_Rx_FalconFlowSWHeaderInfoEvent>().Publish(canPacket.PayloadBytes);
                                                                break;
                                                            case E_CANTypeFromFalconFlow.SWHeaderData:
                                                                if (canPacket.PayloadSize != 8)
                                                                    break;
                                                                CANMessageService.InsituObfuscatePayload(canPacket.PayloadBytes);
                                                                _eventAggregator.GetEvent<CAN_Rx_FalconFlowSWHeaderDataEvent>().Publish(canPacket.PayloadBytes);
                                                                break;
                                                        }
                                                        break;

                                                    #region CAN Sim
                                                    case E_CANModuleID.FalconSoftware:
                                                        if ((E_CANTypeFromFalconSoftware)canPacket.MessageType == E_CANTypeFromFalconSoftware.InfoFromCANSim)
                                                        {
                                                            if (canPacket.PayloadSize != 0)
                                                            {
                                                                switch ((E_DataFromFalcon)canPacket.PayloadBytes[0])
                                                                {
                                                                    case E_DataFromFalcon.GeneralStatus:
                                                                        if (canPacket.PayloadSize != 2)
                                                                            break;
                                                                        _eventAggregator.GetEvent<CAN_Rx_ExternalCANSimGeneralStatusEvent>().Publish(canPacket.PayloadBytes[1]);
                                                                        break;
                                                                }
                                                            }
                                                        }
                                                        break;
                                                    #endregion

                                                }
                                                break;
                                            default:
                                                break;
                                        }

                                        // The raw frame, header through terminator, is published
                                        // only after its decoded events, and it is removed right
                                        // after that. An exception from any branch above skips
                                        // both lines, so the frame stays at the head of
                                        // ConstructInternal. GetRange hands subscribers a new
                                        // list, so the RemoveRange below does not change what they
                                        // received.
                                        _eventAggregator.GetEvent<FTDI_Rx_DataEvent>().Publish(ConstructInternal.GetRange(0, 6 + count + 1));
                                        ConstructInternal.RemoveRange(0, 6 + count + 1);

                                        continue;
                                    }
                                    else
                                    {
                                        ConstructInternal.RemoveAt(0);
                                        continue;
                                    }
                                }
                                else
                                {
                                    //Wait for the rest of the packet
                                    exitConstruct = true;
                                    continue;
                                }
                            }
                        }
                        else
                        {
                            //Wait for the rest of the header
                            exitConstruct = true;
                            continue;
                        }


                        ConstructInternal.RemoveAt(0);
                        continue;
                    }
                    // Any byte other than '^' at the head is thrown away, one per pass, until a
                    // start byte reaches the front.
                    ConstructInternal.RemoveAt(0);
                    continue;
                }
                // Reached only once the buffer is empty.
                exitConstruct = true;
            }
        }

        /// <summary>
        /// Reads two bytes from index as a big-endian signed 16-bit value; BitConverter works in
        /// machine order, which is little-endian on Windows. Example: 01 02 gives 258 and FF FE
        /// gives -2. An index out of range returns -1, the same result as the bytes FF FF.
        /// </summary>
        private short ByteArrayToWord(byte[] bytes, int index)
        {
            var data = new byte[2];
            short retVal = -1;
            try
            {
                for (int i = 0; i < 2; i++)
                {
                    data[i] = bytes[(1 - i) + index];
                }

                retVal = BitConverter.ToInt16(data, 0);
            }
            catch (Exception ex)
            { }
            return retVal;
        }

        /// <summary>
        /// Reads four bytes from index as a big-endian signed 32-bit value. Example: 00 00 03 E8
        /// gives 1000. If fewer than four bytes remain from index, the result is -1.
        /// </summary>
        private int ByteArrayToInt(byte[] bytes, int index)
        {
            var data = new byte[4];
            int retVal = -1;
            try
            {
                for (int i = 0; i < 4; i++)
                {
                    data[i] = bytes[(3 - i) + index];
                }

                retVal = BitConverter.ToInt32(data, 0);
            }
            catch (Exception ex)
            { }
            return retVal;
        }

        /// <summary>
        /// Writes value big-endian into the four bytes from index. Example: 258 gives 00 00 01 02.
        /// If the array ends early, the bytes that fit are written and the rest are dropped without
        /// error.
        /// </summary>
        private void IntToByteArray(int value, byte[] bytes, int index)
        {
            var data = BitConverter.GetBytes(value);
            try
            {
                for (int i = 0; i < 4; i++)
                {
                    bytes[index + i] = data[3 - i];
                }
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Counts devices on a background thread and waits at most 1 s, so the caller is held no
        /// longer than that. The count is reset to 0 first, and on timeout the caller sees 0. The
        /// thread still writes the field through its ref when the driver call returns, so the count
        /// can change after this method is done. The thread is a background thread, so an abandoned
        /// call does not keep the process alive.
        /// </summary>
        private void GetFTDIDevices()
        {
            try
            {
                _ftdiDeviceCount = 0;
                var thread = new Thread(() =>
                {
                    try
                    {
                        _ftdi.GetNumberOfDevices(ref _ftdiDeviceCount);
                    }
                    catch (Exception ex)
                    {
                        logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Exception in GetNumberOfDevices: {ex.Message}";
                        _loggingService.SaveLogFile(logMessage, logMessage);
                    }
                });
                thread.IsBackground = true;
                thread.Start();

                if (!thread.Join(TimeSpan.FromSeconds(1)))
                {
                    logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : GetFTDIDevices timed out.";
                    _loggingService.SaveLogFile(logMessage, logMessage);
                }
            }
            catch (Exception ex)
            {
                logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : GetFTDIDevices [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex}.");
            }
        }

        /// <summary>
        /// The event must exist before notification is registered and before the worker starts,
        /// because ReadFrame waits on whatever this field holds. Mask 1 asks the driver to signal
        /// when characters are received. The event is made on the first call and kept, and each
        /// call registers it with the handle just opened; the worker is started only once.
        /// </summary>
        private void InitializeReceiveDataThread()
        {
            try
            {
                _receivedDataEvent = _receivedDataEvent ?? new AutoResetEvent(false);

                // The result of SetEventNotification is published as the link status, and the
                // worker starts whatever that result is. On a reconnect the running worker is kept.
                UpdateFTStatusAndPublish((E_FTDIStatus)_ftdi.SetEventNotification(1, _receivedDataEvent));
                if (dataReceivedHandler != null)
                    return;

                // DoWork runs on a thread-pool thread, and since ReadFrame never returns, that
                // thread stays taken for the life of the process.
                dataReceivedHandler = new BackgroundWorker();
                dataReceivedHandler.DoWork += this.ReadFrame;
                dataReceivedHandler.RunWorkerAsync();

            }
            catch (Exception ex)
            {
                logMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : InitializeReceiveDataThread [{CODE_FILE}].";
                _loggingService.SaveLogFile(logMessage, $"{logMessage} : Exception : {ex}.");
            }
        }


        #endregion
    }

}
