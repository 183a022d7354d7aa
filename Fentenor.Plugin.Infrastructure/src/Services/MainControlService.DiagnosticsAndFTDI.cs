/*
 * Routes device diagnostics for the main control service: one setup method subscribes handlers to
 * Prism aggregator events for FTDI frames, CAN messages from the Falcon units, GIU character
 * output and sniffer status. The handlers shown here update the shared CurrentStatus object, which
 * holds the raw-traffic capture buffer and its flags, the GPS initialisation text and the sensor
 * status-change entries. Raw transmit and receive packets pass through two mirrored handlers that
 * append them to a time-limited capture text and flush it through the logging service. GIU
 * characters drive a text-matching stage progression for two GPS units. Each Falcon sensor reading
 * is logged, range-checked and stored as valid or invalid data.
 */
using System;
using Prism.Events;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Threading;
using System.Net.NetworkInformation;
using System.Net.Sockets;

using Fentenor.Model;
using Fentenor.Enums;

using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Plugin.Infrastructure.FTDI;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class MainControlService : IMainControlService
    {
        /// <summary>
        /// Only registers handlers; nothing here publishes. No ThreadOption is passed, so Prism
        /// runs each handler on the publishing thread, and every handler then reads and writes
        /// CurrentStatus from that thread. Each call adds another subscription per event, so
        /// calling this method twice makes every handler run twice per publish.
        /// </summary>
        public void DiagnosticsSpecificConstructorMethod()
        {
            _eventAggregator.GetEvent<FTDI_Rx_HeartbeatEvent>().Subscribe(ReceiveFTDIHeartbeat);
            _eventAggregator.GetEvent<FTDI_Rx_PowerResetEvent>().Subscribe(ReceiveFTDIPowerReset);
            _eventAggregator.GetEvent<FTDI_Rx_StatusEvent>().Subscribe(ReceiveFTDIStatus);
            _eventAggregator.GetEvent<FTDI_Rx_FirmwareVersionStringEvent>().Subscribe(ReceiveFTDIFirmwareVersionString);
            _eventAggregator.GetEvent<FTDI_Rx_FirmwareVersionEvent>().Subscribe(ReceiveFTDIFirmwareVersion);
            _eventAggregator.GetEvent<FTDI_Rx_CANStatusEvent>().Subscribe(ReceiveFTDICANStatus);
            _eventAggregator.GetEvent<FTDI_Rx_FTDIDriverVersionEvent>().Subscribe(ReceiveFTDIDriverVersion);
            _eventAggregator.GetEvent<FTDI_Rx_FTDIReadBytesEvent>().Subscribe(ReceiveFTDIReadBytes);
            _eventAggregator.GetEvent<FTDI_Rx_DebugStringEvent>().Subscribe(ReceiveFTDIDebugString);
            _eventAggregator.GetEvent<FTDI_Rx_ADSBHeartbeatEvent>().Subscribe(ReceiveADSBHeartbeat);
            _eventAggregator.GetEvent<FTDI_Rx_ADSBTrafficReportEvent>().Subscribe(ReceiveADSBTrafficReport);
            _eventAggregator.GetEvent<FTDI_Rx_ADSBFilterAckEvent>().Subscribe(FTDI_Rx_ADSBFilterAckMethod);
            _eventAggregator.GetEvent<FTDI_Rx_CANFilterAckEvent>().Subscribe(FTDI_Rx_CANFilterAckMethod);
            _eventAggregator.GetEvent<FTDI_Rx_ADSBCurrentLocationAckEvent>().Subscribe(FTDI_Rx_ADSBCurrentLocationAckMethod);
            _eventAggregator.GetEvent<FTDI_Rx_ADSBLatLonDeltaAckEvent>().Subscribe(FTDI_Rx_ADSBLatLonDeltaAckMethod);
            _eventAggregator.GetEvent<FTDI_Rx_ADSBUplinkEvent>().Subscribe(ReceiveADSBUplink);
            _eventAggregator.GetEvent<FTDI_Rx_FTDIOddDataEvent>().Subscribe(ReceiveADSBOddData);

            //Subscribing to CAN Messages
            _eventAggregator.GetEvent<CAN_Rx_FalconuPAliveEvent>().Subscribe(ReceiveFalconuPAlive);
            _eventAggregator.GetEvent<CAN_Rx_FalconuPDecoderConfirmationEvent>().Subscribe(ReceiveFalconuPDecoderConfirmation);
            _eventAggregator.GetEvent<CAN_Rx_FalconuPHeartbeatEvent>().Subscribe(ReceiveFalconuPHeartbeat);
            _eventAggregator.GetEvent<CAN_Rx_FalconuPI2CStatusEvent>().Subscribe(ReceiveFalconuPI2CStatusMethod);
            _eventAggregator.GetEvent<CAN_Rx_FalconuPHardwareVersionEvent>().Subscribe(ReceiveFalconuPHardwareVersionMethod);
            _eventAggregator.GetEvent<CAN_Rx_FalconuPFirmwareVersionEvent>().Subscribe(ReceiveFalconuPFirmwareVersionMethod);
            // The five temperature events map by position to the numbered handlers 0 to 4 (DCDC,
            // LEDs, Serializer, GPS, Humidity). The same number appears as TempN in the test-mode
            // error text each handler writes.
            _eventAggregator.GetEvent<CAN_Rx_FalconuPTemperatureDCDCEvent>().Subscribe(ReceiveFalconuPTemperature0);
            _eventAggregator.GetEvent<CAN_Rx_FalconuPTemperatureLEDsEvent>().Subscribe(ReceiveFalconuPTemperature1);
            _eventAggregator.GetEvent<CAN_Rx_FalconuPTemperatureSerializerEvent>().Subscribe(ReceiveFalconuPTemperature2);
            _eventAggregator.GetEvent<CAN_Rx_FalconuPTemperatureGPSEvent>().Subscribe(ReceiveFalconuPTemperature3);
            _eventAggregator.GetEvent<CAN_Rx_FalconuPTemperatureHumidityEvent>().Subscribe(ReceiveFalconuPTemperature4);

            _eventAggregator.GetEvent<CAN_Rx_FalconuPHumidityEvent>().Subscribe(ReceiveFalconuPHumidity);

            _eventAggregator.GetEvent<CAN_Rx_FalconuPGPSVoltageEvent>().Subscribe(ReceiveFalconuPGPSVoltage);
            _eventAggregator.GetEvent<CAN_Rx_FalconuPGPSCurrentEvent>().Subscribe(ReceiveFalconuPGPSCurrent);
            _eventAggregator.GetEvent<CAN_Rx_FalconuPExt1VoltageEvent>().Subscribe(ReceiveFalconuPExt1Voltage);
            _eventAggregator.GetEvent<CAN_Rx_FalconuPExt1CurrentEvent>().Subscribe(ReceiveFalconuPExt1Current);
            _eventAggregator.GetEvent<CAN_Rx_FalconuPExt2VoltageEvent>().Subscribe(ReceiveFalconuPExt2Voltage);
            _eventAggregator.GetEvent<CAN_Rx_FalconuPExt2CurrentEvent>().Subscribe(ReceiveFalconuPExt2Current);
            _eventAggregator.GetEvent<CAN_Rx_FalconuPCOMMVoltageEvent>().Subscribe(ReceiveFalconuPCOMMVoltage);
            _eventAggregator.GetEvent<CAN_Rx_FalconuPCOMMCurrentEvent>().Subscribe(ReceiveFalconuPCOMMCurrent);

            _eventAggregator.GetEvent<CAN_Rx_FalconuPSBCVoltageEvent>().Subscribe(ReceiveFalconuPSBCVoltage);
            _eventAggregator.GetEvent<CAN_Rx_FalconuPSBCCurrentEvent>().Subscribe(ReceiveFalconuPSBCCurrent);

            _eventAggregator.GetEvent<CAN_Rx_FalconuPDisplayVoltageEvent>().Subscribe(ReceiveFalconuPDisplayVoltage);
            _eventAggregator.GetEvent<CAN_Rx_FalconuPDisplayCurrentEvent>().Subscribe(ReceiveFalconuPDisplayCurrent);
            _eventAggregator.GetEvent<CAN_Rx_FalconuP12V_VoltageEvent>().Subscribe(ReceiveFalconuP12V_Voltage);
            _eventAggregator.GetEvent<CAN_Rx_FalconuP12V_CurrentEvent>().Subscribe(ReceiveFalconuP12V_Current);

            _eventAggregator.GetEvent<CAN_Rx_FalconuP3_3V_VoltageEvent>().Subscribe(ReceiveFalconuP3_3V_Voltage);
            _eventAggregator.GetEvent<CAN_Rx_FalconuP3_3V_CurrentEvent>().Subscribe(ReceiveFalconuP3_3V_Current);
            _eventAggregator.GetEvent<CAN_Rx_FalconuP5V_VoltageEvent>().Subscribe(ReceiveFalconuP5V_Voltage);
            _eventAggregator.GetEvent<CAN_Rx_FalconuP5V_CurrentEvent>().Subscribe(ReceiveFalconuP5V_Current);


            //GIU Message Subscription
            _eventAggregator.GetEvent<CAN_Rx_GIUCharOutput>().Subscribe(ReceiveGIUCharEvent);


            //Plugin Debugger Interface:
            _eventAggregator.GetEvent<FTDI_Rx_DataEvent>().Subscribe(ReceiveFTDIDataPacket);
            // Transmitted packets go to the same capture logic as the received ones on the line
            // above. Both handlers share the LogAllComm flags and buffer, so TX and RX records
            // interleave in the order the events arrive.
            _eventAggregator.GetEvent<FTDI_Tx_DataEvent>().Subscribe(SendFTDIDataPacket);

            //Sniffer
            _eventAggregator.GetEvent<CAN_Rx_SnifferUSBStatus>().Subscribe(ReceiveSnifferUSBStatus);
            _eventAggregator.GetEvent<CAN_Rx_SnifferErrorStatus>().Subscribe(ReceiveSnifferErrorStatus);


            //Subscribing to CAN Messages
            _eventAggregator.GetEvent<CAN_Rx_FalconDisplayAliveEvent>().Subscribe(ReceiveFalconDisplayAlive);
            _eventAggregator.GetEvent<CAN_Rx_FalconDisplayDecoderConfirmationEvent>().Subscribe(ReceiveFalconDisplayDecoderConfirmation);
            _eventAggregator.GetEvent<CAN_Rx_FalconDisplayHeartbeatEvent>().Subscribe(ReceiveFalconDisplayHeartbeat);
            _eventAggregator.GetEvent<CAN_Rx_FalconDisplayHardwareVersionEvent>().Subscribe(ReceiveFalconDisplayHardwareVersionMethod);
            _eventAggregator.GetEvent<CAN_Rx_FalconDisplayFirmwareVersionEvent>().Subscribe(ReceiveFalconDisplayFirmwareVersionMethod);
            _eventAggregator.GetEvent<CAN_Rx_FalconEncoderInnerRingEvent>().Subscribe(ReceiveFalconEncoderInnerRing);
            _eventAggregator.GetEvent<CAN_Rx_FalconEncoderOuterRingEvent>().Subscribe(ReceiveFalconEncoderOuterRing);
            _eventAggregator.GetEvent<CAN_Rx_FalconDisplayEncoderButtonDown>().Subscribe(ReceiveFalconDisplayEncoderButtonDown);
            _eventAggregator.GetEvent<CAN_Rx_FalconDisplayEncoderButtonUp>().Subscribe(ReceiveFalconDisplayEncoderButtonUp);
            _eventAggregator.GetEvent<CAN_Rx_FalconuPIncrementButtonDown>().Subscribe(ReceiveFalconuPIncrementButtonDown);
            _eventAggregator.GetEvent<CAN_Rx_FalconuPIncrementButtonUp>().Subscribe(ReceiveFalconuPIncrementButtonUp);
            _eventAggregator.GetEvent<CAN_Rx_FalconuPDecrementButtonDown>().Subscribe(ReceiveFalconuPDecrementButtonDown);
            _eventAggregator.GetEvent<CAN_Rx_FalconuPDecrementButtonUp>().Subscribe(ReceiveFalconuPDecrementButtonUp);
        }
        /// <summary>
        /// Records one transmitted packet in the capture buffer while LogAllComm is on. Capture
        /// lasts 30 seconds from StartLogAllComm; the first packet after that flushes the buffer,
        /// ends the capture and turns LogAllFunctions on, which the first packet after 60 seconds
        /// from the same start clears again. Both limits are checked only when a packet passes
        /// through. Example: start 12:00:00, a packet at 12:00:31 ends the capture, and
        /// LogAllFunctions stays true until a packet after 12:01:00.
        /// </summary>
        private void SendFTDIDataPacket(byte[] b)
        {
            if (CurrentStatus.FTDIStatus.LogAllComm)
            {
                // The current time is taken as UtcNow plus CurrentStatus.UTCOffset, so
                // StartLogAllComm has to be stored in that same shifted time for the 30-second
                // window to come out right.
                if (CurrentStatus.FTDIStatus.StartLogAllComm.AddMilliseconds(30000) < DateTime.UtcNow + CurrentStatus.UTCOffset)
                {
                    // Whatever is still buffered is written before the flags reset, so the last
                    // records are kept. Clearing LogAllCommSavedEncryption makes the next capture
                    // write its Encryption header again.
                    _loggingService.SaveCOMMLogFile(CurrentStatus.FTDIStatus.LogAllCommFilename, CurrentStatus.FTDIStatus.LogAllCommText);
                    CurrentStatus.FTDIStatus.LogAllCommText = "";
                    CurrentStatus.FTDIStatus.LogAllComm = false;
                    CurrentStatus.FTDIStatus.LogAllCommSavedEncryption = false;
                    // Turning LogAllFunctions on starts the second phase handled by the else-if
                    // branch below.
                    CurrentStatus.FTDIStatus.LogAllFunctions = true;
                }
                else
                {
                    // Once per capture, before its first record, a header line listing the eight
                    // PayloadDecoder entries is written, so PayloadDecoder needs at least eight
                    // entries while capture is on.
                    if (!CurrentStatus.FTDIStatus.LogAllCommSavedEncryption)
                    {
                        string encryptionString = string.Format("Encryption,{0},{1},{2},{3},{4},{5},{6},{7}",
                            CurrentStatus.PayloadDecoder[0],
                            CurrentStatus.PayloadDecoder[1],
                            CurrentStatus.PayloadDecoder[2],
                            CurrentStatus.PayloadDecoder[3],
                            CurrentStatus.PayloadDecoder[4],
                            CurrentStatus.PayloadDecoder[5],
                            CurrentStatus.PayloadDecoder[6],
                            CurrentStatus.PayloadDecoder[7]
                            );
                        // The header goes straight to the file rather than into the buffer, so it
                        // comes before every buffered record of this capture.
                        _loggingService.SaveCOMMLogFile(CurrentStatus.FTDIStatus.LogAllCommFilename, encryptionString);
                        CurrentStatus.FTDIStatus.LogAllCommSavedEncryption = true;
                    }
                    // Each record starts with the time of day to ten-millionths of a second and
                    // the direction, for example 093015.1234567,TX, with no date part.
                    CurrentStatus.FTDIStatus.LogAllCommText += string.Format("{0},TX,", (DateTime.UtcNow + CurrentStatus.UTCOffset).ToString("HHmmss.fffffff"));
                    // A null or empty packet still leaves a record that holds only the time and
                    // direction.
                    if (b != null && b.Length > 0)
                    {
                        foreach (byte bb in b)
                        {
                            // Bytes are written in decimal, each followed by a comma: bytes 0x01,
                            // 0x2A and 0xFF give 1,42,255,.
                            CurrentStatus.FTDIStatus.LogAllCommText += string.Format("{0},", bb);
                        }
                    }
                    // The length is checked after the current record is appended, so a flush can
                    // pass 1000 characters by up to one record: 990 buffered plus a 30-character
                    // record gives 1020 and is flushed. A flushed record does not get the CRLF
                    // from the else branch, and the next record starts an empty buffer.
                    if (CurrentStatus.FTDIStatus.LogAllCommText.Length > 1000)
                    {
                        _loggingService.SaveCOMMLogFile(CurrentStatus.FTDIStatus.LogAllCommFilename, CurrentStatus.FTDIStatus.LogAllCommText);
                        CurrentStatus.FTDIStatus.LogAllCommText = "";
                    }
                    else
                    {
                        // Records held in memory are separated by CRLF.
                        CurrentStatus.FTDIStatus.LogAllCommText += "\r\n";
                    }
                }
            }
            else if (CurrentStatus.FTDIStatus.LogAllFunctions)
            {
                // The second phase ends 60 seconds after the same start, which is 30 seconds after
                // capture ends if a packet arrived right at the 30-second mark.
                if (CurrentStatus.FTDIStatus.StartLogAllComm.AddMilliseconds(60000) < DateTime.UtcNow + CurrentStatus.UTCOffset)
                {
                    CurrentStatus.FTDIStatus.LogAllFunctions = false;
                }
            }
        }
        /// <summary>
        /// Mirror of SendFTDIDataPacket for received packets. It takes a List instead of an array
        /// and tags records RX. The two must stay in step, because they share the same flags,
        /// buffer, header flag and file name.
        /// </summary>
        private void ReceiveFTDIDataPacket(List<byte> b)
        {
            if (CurrentStatus.FTDIStatus.LogAllComm)
            {
                // Same 30-second deadline as the transmit side; whichever handler sees the first
                // packet after it does the final flush.
                if (CurrentStatus.FTDIStatus.StartLogAllComm.AddMilliseconds(30000) < DateTime.UtcNow + CurrentStatus.UTCOffset)
                {
                    _loggingService.SaveCOMMLogFile(CurrentStatus.FTDIStatus.LogAllCommFilename, CurrentStatus.FTDIStatus.LogAllCommText);
                    CurrentStatus.FTDIStatus.LogAllCommText = "";
                    CurrentStatus.FTDIStatus.LogAllComm = false;
                    CurrentStatus.FTDIStatus.LogAllCommSavedEncryption = false;
                    CurrentStatus.FTDIStatus.LogAllFunctions = true;
                }
                else
                {
                    // Whichever of the two handlers sees the first packet of a capture writes the
                    // header, and the shared flag stops the other from writing it again.
                    if (!CurrentStatus.FTDIStatus.LogAllCommSavedEncryption)
                    {
                        string encryptionString = string.Format("Encryption,{0},{1},{2},{3},{4},{5},{6},{7}",
                            CurrentStatus.PayloadDecoder[0],
                            CurrentStatus.PayloadDecoder[1],
                            CurrentStatus.PayloadDecoder[2],
                            CurrentStatus.PayloadDecoder[3],
                            CurrentStatus.PayloadDecoder[4],
                            CurrentStatus.PayloadDecoder[5],
                            CurrentStatus.PayloadDecoder[6],
                            CurrentStatus.PayloadDecoder[7]
                            );
                        _loggingService.SaveCOMMLogFile(CurrentStatus.FTDIStatus.LogAllCommFilename, encryptionString);
                        CurrentStatus.FTDIStatus.LogAllCommSavedEncryption = true;
                    }
                    CurrentStatus.FTDIStatus.LogAllCommText += string.Format("{0},RX,", (DateTime.UtcNow + CurrentStatus.UTCOffset).ToString("HHmmss.fffffff"));
                    if (b != null && b.Count > 0)
                    {
                        foreach (byte bb in b)
                        {
                            CurrentStatus.FTDIStatus.LogAllCommText += string.Format("{0},", bb);
                        }
                    }
                    // Same 1000-character flush rule as for transmit; because the buffer is
                    // shared, one direction's record can trigger a flush that includes the other's
                    // records.
                    if (CurrentStatus.FTDIStatus.LogAllCommText.Length > 1000)
                    {
                        _loggingService.SaveCOMMLogFile(CurrentStatus.FTDIStatus.LogAllCommFilename, CurrentStatus.FTDIStatus.LogAllCommText);
                        CurrentStatus.FTDIStatus.LogAllCommText = "";
                    }
                    else
                    {
                        CurrentStatus.FTDIStatus.LogAllCommText += "\r\n";
                    }
                }
            }
            else if (CurrentStatus.FTDIStatus.LogAllFunctions)
            {
                // Either handler can clear LogAllFunctions, so this phase ends on the first packet
                // in either direction after the deadline.
                if (CurrentStatus.FTDIStatus.StartLogAllComm.AddMilliseconds(60000) < DateTime.UtcNow + CurrentStatus.UTCOffset)
                {
                    CurrentStatus.FTDIStatus.LogAllFunctions = false;
                }
            }
        }
        /// <summary>
        /// Appends each GIU character to GPSInitializationString, then searches the whole
        /// accumulated text for the marker of the current stage. The next stage is reported through
        /// StatusChanges rather than written to GIUStatus here. For each GPS the markers run:
        /// baud-change text, "GPS1 or GPS2", "changed to 115200!", "GPS1 or GPS2" again, then
        /// "DONE!". Each check accepts both the earlier 'Does' state and the matching 'Doing'
        /// state.
        /// </summary>
        private void ReceiveGIUCharEvent(char c)
        {

            // This method never clears the string, so it grows with every character, and a marker
            // seen once keeps matching later. Once "GPS1 or GPS2" has arrived for the message
            // stage, the subtype check also passes as soon as that state is reached.
            CurrentStatus.GPSInitializationString += c.ToString();
            // First GPS1 stage: DoingGPS1Init or GPS1UnknownResponse is reported as GPS1Does115200
            // once the baud-change text has appeared.
            if (CurrentStatus.GIUStatus.GPS1NeedsInit == E_GPSInitializationState.DoingGPS1Init || CurrentStatus.GIUStatus.GPS1NeedsInit == E_GPSInitializationState.GPS1UnknownResponse)
            {
                if (CurrentStatus.GPSInitializationString.Contains("2. GPS baud change: 9600-->115200"))
                {
                    CurrentStatus.StatusChanges.GIUGPS1Init.SetStatusChange((int)E_GPSInitializationState.GPS1Does115200);
                }
            }
            else if (CurrentStatus.GIUStatus.GPS1NeedsInit == E_GPSInitializationState.GPS1Does115200 || CurrentStatus.GIUStatus.GPS1NeedsInit == E_GPSInitializationState.DoingGPS1Message)
            {
                if (CurrentStatus.GPSInitializationString.Contains("GPS1 or GPS2"))
                {
                    CurrentStatus.StatusChanges.GIUGPS1Init.SetStatusChange((int)E_GPSInitializationState.GPS1Does115200Message);
                }
            }
            else if (CurrentStatus.GIUStatus.GPS1NeedsInit == E_GPSInitializationState.GPS1Does115200Message || CurrentStatus.GIUStatus.GPS1NeedsInit == E_GPSInitializationState.DoingGPS1Variable)
            {
                if (CurrentStatus.GPSInitializationString.Contains("changed to 115200!"))
                {
                    CurrentStatus.StatusChanges.GIUGPS1Init.SetStatusChange((int)E_GPSInitializationState.GPS1Does115200Variable);
                }
            }
            else if (CurrentStatus.GIUStatus.GPS1NeedsInit == E_GPSInitializationState.GPS1Does115200Variable || CurrentStatus.GIUStatus.GPS1NeedsInit == E_GPSInitializationState.DoingGPS1Subtype)
            {
                if (CurrentStatus.GPSInitializationString.Contains("GPS1 or GPS2"))
                {
                    CurrentStatus.StatusChanges.GIUGPS1Init.SetStatusChange((int)E_GPSInitializationState.GPS1Does115200Subtype);
                }
            }
            else if (CurrentStatus.GIUStatus.GPS1NeedsInit == E_GPSInitializationState.GPS1Does115200Subtype || CurrentStatus.GIUStatus.GPS1NeedsInit == E_GPSInitializationState.GPS1Done)
            {
                // GPS1Done is accepted here as well, so the DONE! text reports GPS1DoneFinal from
                // either Subtype or Done.
                if (CurrentStatus.GPSInitializationString.Contains("DONE!"))
                {
                    CurrentStatus.StatusChanges.GIUGPS1Init.SetStatusChange((int)E_GPSInitializationState.GPS1DoneFinal);
                }
            }
            else if (CurrentStatus.GIUStatus.GPS2NeedsInit == E_GPSInitializationState.DoingGPS1Init || CurrentStatus.GIUStatus.GPS2NeedsInit == E_GPSInitializationState.GPS1UnknownResponse)
            {
                // The GPS2 chain is reached only when GPS1NeedsInit is in none of the ten states
                // tested above, for example GPS1DoneFinal. GPS2 reuses the same GPS1-named enum
                // values and markers but reports through GIUGPS2Init.
                if (CurrentStatus.GPSInitializationString.Contains("2. GPS baud change: 9600-->115200"))
                {
                    CurrentStatus.StatusChanges.GIUGPS2Init.SetStatusChange((int)E_GPSInitializationState.GPS1Does115200);
                }
            }
            else if (CurrentStatus.GIUStatus.GPS2NeedsInit == E_GPSInitializationState.GPS1Does115200 || CurrentStatus.GIUStatus.GPS2NeedsInit == E_GPSInitializationState.DoingGPS1Message)
            {
                if (CurrentStatus.GPSInitializationString.Contains("GPS1 or GPS2"))
                {
                    CurrentStatus.StatusChanges.GIUGPS2Init.SetStatusChange((int)E_GPSInitializationState.GPS1Does115200Message);
                }
            }
            else if (CurrentStatus.GIUStatus.GPS2NeedsInit == E_GPSInitializationState.GPS1Does115200Message || CurrentStatus.GIUStatus.GPS2NeedsInit == E_GPSInitializationState.DoingGPS1Variable)
            {
                if (CurrentStatus.GPSInitializationString.Contains("changed to 115200!"))
                {
                    CurrentStatus.StatusChanges.GIUGPS2Init.SetStatusChange((int)E_GPSInitializationState.GPS1Does115200Variable);
                }
            }
            else if (CurrentStatus.GIUStatus.GPS2NeedsInit == E_GPSInitializationState.GPS1Does115200Variable || CurrentStatus.GIUStatus.GPS2NeedsInit == E_GPSInitializationState.DoingGPS1Subtype)
            {
                if (CurrentStatus.GPSInitializationString.Contains("GPS1 or GPS2"))
                {
                    CurrentStatus.StatusChanges.GIUGPS2Init.SetStatusChange((int)E_GPSInitializationState.GPS1Does115200Subtype);
                }
            }
            else if (CurrentStatus.GIUStatus.GPS2NeedsInit == E_GPSInitializationState.GPS1Does115200Subtype || CurrentStatus.GIUStatus.GPS2NeedsInit == E_GPSInitializationState.GPS1Done)
            {
                if (CurrentStatus.GPSInitializationString.Contains("DONE!"))
                {
                    CurrentStatus.StatusChanges.GIUGPS2Init.SetStatusChange((int)E_GPSInitializationState.GPS1DoneFinal);
                }
            }
        }
        //FalconuP
        private void ReceiveFalconuPTemperature0(float t)
        {
            // Every reading is written raw to the status log before the range check, so
            // out-of-range values still appear there.
            _loggingService.SaveStatusLog(APP_FALCON, "uP Temp", t.ToString());
            // Valid temperatures lie strictly between -100 and 200: 199.9 is accepted, but 200 and
            // -100 are not. NaN fails both comparisons and goes to the invalid branch.
            if (t > -100 && t < 200)
            {
                CurrentStatus.StatusChanges.FalconuPTemperatureDCDC.SetStatusChangeWithValidData(t);
            }
            else
            {
                // An invalid reading marks the entry as changed with invalid data instead of
                // storing the value.
                CurrentStatus.StatusChanges.FalconuPTemperatureDCDC.SetStatusChangedDuetoInvalidData();
                if (CurrentStatus.TemporaryFentenorTestMode)
                {
                    // The error line reports the reading minus 1000, for example 1005 is shown as
                    // 5.0. The same text is passed as both arguments of SaveLogFile. This output
                    // is written only in TemporaryFentenorTestMode.
                    string st = string.Format("{0} : Temp0 I2C Error: {1}", (DateTime.UtcNow + CurrentStatus.UTCOffset), t - 1000.0);
                    _loggingService.SaveLogFile(st, st);
                }
            }
        }
        /// <summary>
        /// Same pattern as Temperature0 for the LEDs sensor, with the same open range from -100 to
        /// 200 and Temp1 in the error text.
        /// </summary>
        private void ReceiveFalconuPTemperature1(float t)
        {
            _loggingService.SaveStatusLog(APP_FALCON, "LEDs Temp", t.ToString());
            if (t > -100 && t < 200)
            {
                CurrentStatus.StatusChanges.FalconuPTemperatureLEDs.SetStatusChangeWithValidData(t);
            }
            else
            {
                CurrentStatus.StatusChanges.FalconuPTemperatureLEDs.SetStatusChangedDuetoInvalidData();
                if (CurrentStatus.TemporaryFentenorTestMode)
                {
                    string st = string.Format("{0} : Temp1 I2C Error: {1}", (DateTime.UtcNow + CurrentStatus.UTCOffset), t - 1000.0);
                    _loggingService.SaveLogFile(st, st);
                }
            }
        }
        /// <summary>
        /// Serializer sensor, with the same range and flow as the other temperature handlers and
        /// Temp2 in the error text.
        /// </summary>
        private void ReceiveFalconuPTemperature2(float t)
        {
            _loggingService.SaveStatusLog(APP_FALCON, "Serializer Temp", t.ToString());
            if (t > -100 && t < 200)
            {
                CurrentStatus.StatusChanges.FalconuPTemperatureSerializer.SetStatusChangeWithValidData(t);

            }
            else
            {
                CurrentStatus.StatusChanges.FalconuPTemperatureSerializer.SetStatusChangedDuetoInvalidData();
                if (CurrentStatus.TemporaryFentenorTestMode)
                {
                    string st = string.Format("{0} : Temp2 I2C Error: {1}", (DateTime.UtcNow + CurrentStatus.UTCOffset), t - 1000.0);
                    _loggingService.SaveLogFile(st, st);
                }
            }
        }
        /// <summary>
        /// GPS temperature sensor, with the same open range from -100 to 200 and Temp3 in the error
        /// text.
        /// </summary>
        private void ReceiveFalconuPTemperature3(float t)
        {
            _loggingService.SaveStatusLog(APP_FALCON, "GPS Temp", t.ToString());
            if (t > -100 && t < 200)
            {
                CurrentStatus.StatusChanges.FalconuPTemperatureGPS.SetStatusChangeWithValidData(t);
            }
            else
            {
                CurrentStatus.StatusChanges.FalconuPTemperatureGPS.SetStatusChangedDuetoInvalidData();
                if (CurrentStatus.TemporaryFentenorTestMode)
                {
                    string st = string.Format("{0} : Temp3 I2C Error: {1}", (DateTime.UtcNow + CurrentStatus.UTCOffset), t - 1000.0);
                    _loggingService.SaveLogFile(st, st);
                }
            }
        }

        /// <summary>
        /// Humidity sensor temperature, with the same range and flow and Temp4 in the error text.
        /// </summary>
        private void ReceiveFalconuPTemperature4(float t)
        {
            _loggingService.SaveStatusLog(APP_FALCON, "Humidity Sensor Temp", t.ToString());
            if (t > -100 && t < 200)
            {
                CurrentStatus.StatusChanges.FalconuPTemperatureHumidity.SetStatusChangeWithValidData(t);
            }
            else
            {
                CurrentStatus.StatusChanges.FalconuPTemperatureHumidity.SetStatusChangedDuetoInvalidData();
                if (CurrentStatus.TemporaryFentenorTestMode)
                {
                    string st = string.Format("{0} : Temp4 I2C Error: {1}", (DateTime.UtcNow + CurrentStatus.UTCOffset), t - 1000.0);
                    _loggingService.SaveLogFile(st, st);
                }
            }

        }
        /// <summary>
        /// Voltage and current readings use a closed range from 0 to 36 instead: 0 and 36 pass,
        /// while -0.1 and 36.1 are invalid. The GPS current and both Ext channels below use the
        /// same limits.
        /// </summary>
        private void ReceiveFalconuPGPSVoltage(float t)
        {
            _loggingService.SaveStatusLog(APP_FALCON, "GPS Voltage", t.ToString());
            if (t >= 0 && t <= 36)
            {
                CurrentStatus.StatusChanges.FalconuPGPSVoltage.SetStatusChangeWithValidData(t);
            }
            else
            {
                CurrentStatus.StatusChanges.FalconuPGPSVoltage.SetStatusChangedDuetoInvalidData();
                if (CurrentStatus.TemporaryFentenorTestMode)
                {
                    // As with temperatures, the test-mode error text subtracts 1000 from the
                    // reading, so 1012.5 appears as 12.5.
                    string st = string.Format("{0} : FalconuPGPSVoltage I2C Error: {1}", (DateTime.UtcNow + CurrentStatus.UTCOffset), t - 1000.0);
                    _loggingService.SaveLogFile(st, st);
                }
            }
        }
        /// <summary>
        /// GPS current uses the same 0 to 36 bounds as the voltage readings, and its error text
        /// names FalconuPGPSCurrent.
        /// </summary>
        private void ReceiveFalconuPGPSCurrent(float t)
        {
            _loggingService.SaveStatusLog(APP_FALCON, "GPS Current", t.ToString());
            if (t >= 0 && t <= 36)
            {
                CurrentStatus.StatusChanges.FalconuPGPSCurrent.SetStatusChangeWithValidData(t);
            }
            else
            {
                CurrentStatus.StatusChanges.FalconuPGPSCurrent.SetStatusChangedDuetoInvalidData();
                if (CurrentStatus.TemporaryFentenorTestMode)
                {
                    string st = string.Format("{0} : FalconuPGPSCurrent I2C Error: {1}", (DateTime.UtcNow + CurrentStatus.UTCOffset), t - 1000.0);
                    _loggingService.SaveLogFile(st, st);
                }
            }
        }
        /// <summary>
        /// Ext1 voltage is checked against the inclusive 0 to 36 range; the raw value is logged
        /// first, as in every handler here.
        /// </summary>
        private void ReceiveFalconuPExt1Voltage(float t)
        {
            _loggingService.SaveStatusLog(APP_FALCON, "Ext1 Voltage", t.ToString());
            if (t >= 0 && t <= 36)
            {
                CurrentStatus.StatusChanges.FalconuPExt1Voltage.SetStatusChangeWithValidData(t);
            }
            else
            {
                CurrentStatus.StatusChanges.FalconuPExt1Voltage.SetStatusChangedDuetoInvalidData();
                if (CurrentStatus.TemporaryFentenorTestMode)
                {
                    string st = string.Format("{0} : FalconuPExt1Voltage I2C Error: {1}", (DateTime.UtcNow + CurrentStatus.UTCOffset), t - 1000.0);
                    _loggingService.SaveLogFile(st, st);
                }
            }
        }
        /// <summary>
        /// Ext1 current follows the same inclusive bounds and invalid-data path as Ext1 voltage.
        /// </summary>
        private void ReceiveFalconuPExt1Current(float t)
        {
            _loggingService.SaveStatusLog(APP_FALCON, "Ext1 Current", t.ToString());
            if (t >= 0 && t <= 36)
            {
                CurrentStatus.StatusChanges.FalconuPExt1Current.SetStatusChangeWithValidData(t);
            }
            else
            {
                CurrentStatus.StatusChanges.FalconuPExt1Current.SetStatusChangedDuetoInvalidData();
                if (CurrentStatus.TemporaryFentenorTestMode)
                {
                    string st = string.Format("{0} : FalconuPExt1Current I2C Error: {1}", (DateTime.UtcNow + CurrentStatus.UTCOffset), t - 1000.0);
                    _loggingService.SaveLogFile(st, st);
                }
            }
        }
        /// <summary>
        /// Ext2 voltage is checked against the inclusive 0 to 36 range, and an invalid reading only
        /// writes an error line in TemporaryFentenorTestMode.
        /// </summary>
        private void ReceiveFalconuPExt2Voltage(float t)
        {
            _loggingService.SaveStatusLog(APP_FALCON, "Ext2 Voltage", t.ToString());
            if (t >= 0 && t <= 36)
            {
                CurrentStatus.StatusChanges.FalconuPExt2Voltage.SetStatusChangeWithValidData(t);
            }
            else
            {
                CurrentStatus.StatusChanges.FalconuPExt2Voltage.SetStatusChangedDuetoInvalidData();
                if (CurrentStatus.TemporaryFentenorTestMode)
                {
                    string st = string.Format("{0} : FalconuPExt2Voltage I2C Error: {1}", (DateTime.UtcNow + CurrentStatus.UTCOffset), t - 1000.0);
                    _loggingService.SaveLogFile(st, st);
                }
            }
        }
        /// <summary>
        /// Ext2 current is the last handler of this group, with the same bounds, logging and
        /// test-mode error text as the other voltage and current readings.
        /// </summary>
        private void ReceiveFalconuPExt2Current(float t)
        {
            _loggingService.SaveStatusLog(APP_FALCON, "Ext2 Current", t.ToString());
            if (t >= 0 && t <= 36)
            {
                CurrentStatus.StatusChanges.FalconuPExt2Current.SetStatusChangeWithValidData(t);
            }
            else
            {
                CurrentStatus.StatusChanges.FalconuPExt2Current.SetStatusChangedDuetoInvalidData();
                if (CurrentStatus.TemporaryFentenorTestMode)
                {
                    string st = string.Format("{0} : FalconuPExt2Current I2C Error: {1}", (DateTime.UtcNow + CurrentStatus.UTCOffset), t - 1000.0);
                    _loggingService.SaveLogFile(st, st);
                }
            }
        }
    }
}
