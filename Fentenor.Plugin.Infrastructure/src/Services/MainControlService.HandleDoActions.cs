/*
 * Drains the pending-action flags in CurrentStatus.DoActions. Each raised flag becomes a message
 * through _canMessageService, a UI event through _eventAggregator, a log entry or a change to
 * shared CurrentStatus state. Blocks run in a fixed top-to-bottom order, so when a block raises a
 * flag handled further down, that follow-up runs in the same call. A flag cleared before its send
 * is a one-shot request. A flag cleared only when the send returns true is retried on later calls,
 * and GetDataOnly keeps its payload until then. The method also builds two gate calibration tables
 * and works out relay output states.
 */
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Plugin.Infrastructure.Interfaces;
using System;
using System.Collections.Generic;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class MainControlService : IMainControlService
    {
        /// <summary>
        /// Takes no arguments and returns nothing. All input comes from CurrentStatus, the model
        /// objects and the action payloads. Output goes out as CAN messages, events, logs or writes
        /// back to CurrentStatus. Only the Save...DoAction calls near the end run regardless of
        /// flags.
        /// </summary>
        private void HandleDoActions()
        {
            if (CurrentStatus.DoActions.GIU_NovatelAction.ActionNeeded)
            {
                // While SettingDefault is set and the countdown is above zero, each call only
                // decrements the countdown and leaves the flag raised, so the command is held back
                // for that many calls. With a countdown of 3, the fourth call reaches the state
                // switch.
                if (CurrentStatus.GIUStatus.SettingDefault && CurrentStatus.GIUStatus.SettingDefaultCountdown > 0)
                {
                    CurrentStatus.GIUStatus.SettingDefaultCountdown--;
                }
                else
                {
                    // Only the NewCommand state does any work. Each of the other four listed
                    // states just clears the flag, so a request raised while a command is sending,
                    // receiving or queued is dropped.
                    switch (CurrentStatus.GIUStatus.NovatelCommandState)
                    {
                        case E_GIUNovatelCommandState.NovatelState_EmptyCommand:
                            CurrentStatus.DoActions.GIU_NovatelAction.ClearActionNeeded();
                            break;
                        case E_GIUNovatelCommandState.NovatelState_NewCommand:
                            // The announced length is the command length plus two for the CR and
                            // LF appended below, so a 10-character command announces 12; the sum
                            // is cast to byte. If the transfer is not accepted, nothing changes
                            // and the flag stays raised, so the next call tries again with the
                            // same command.
                            if (_canMessageService.GIUNovatelInitTransfer((byte)(CurrentStatus.GIUStatus.CommandString.Count + 2)))
                            {
                                // The terminator is appended only after the transfer was accepted,
                                // so retries never add it twice. The state then moves to Sending,
                                // which later calls treat as nothing to do.
                                CurrentStatus.GIUStatus.CommandString.Add('\r');
                                CurrentStatus.GIUStatus.CommandString.Add('\n');
                                CurrentStatus.DoActions.GIU_NovatelAction.ClearActionNeeded();
                                CurrentStatus.GIUStatus.NovatelCommandState = E_GIUNovatelCommandState.NovatelState_Sending;
                            }
                            break;
                        case E_GIUNovatelCommandState.NovatelState_Sending:
                            CurrentStatus.DoActions.GIU_NovatelAction.ClearActionNeeded();
                            break;
                        case E_GIUNovatelCommandState.NovatelState_Receiving:
                            CurrentStatus.DoActions.GIU_NovatelAction.ClearActionNeeded();
                            break;
                        case E_GIUNovatelCommandState.NovatelState_WillGetNewCommandWhenFinished:
                            CurrentStatus.DoActions.GIU_NovatelAction.ClearActionNeeded();
                            break;
                    }
                }
            }
            if (CurrentStatus.DoActions.FTDI_RequestVersions.ActionNeeded)
            {
                // One-shot: the flag is cleared before the send and the send's result is not
                // checked.
                CurrentStatus.DoActions.FTDI_RequestVersions.ClearActionNeeded();
                _canMessageService.SendInfoMessage2(E_InfoFromWindowsTypeID.SendVersion);
            }
            if (CurrentStatus.DoActions.FTDI_SetADSBMessageTypeFiltering.ActionNeeded)
            {
                // The payload is read as a boolean and consumed here. True sends the fixed byte
                // 0x7f; false sends the byte built by MappingADSBControlModel.FilterByte(). Either
                // way the message carries exactly one data byte, matching the length argument of
                // 1.
                if (CurrentStatus.DoActions.FTDI_SetADSBMessageTypeFiltering.GetDataAndClearActionNeeded())
                {
                    var forClear = new List<byte>();
                    forClear.Add(0x7f);
                    _canMessageService.SendInfoMessage2(E_InfoFromWindowsTypeID.FilterADSBMessage, 1, forClear);
                }
                else
                {
                    var filterClear = new List<byte>();
                    filterClear.Add(MappingADSBControlModel.FilterByte());
                    _canMessageService.SendInfoMessage2(E_InfoFromWindowsTypeID.FilterADSBMessage, 1, filterClear);
                }
            }
            if (CurrentStatus.DoActions.FTDI_SetCANTypeFiltering.ActionNeeded)
            {
                CurrentStatus.DoActions.FTDI_SetCANTypeFiltering.ClearActionNeeded();
                var forClear2 = new List<byte>();
                // The 32-bit value is fixed at zero, so the four bytes sent are all zero. The
                // masks and shifts pack it most significant byte first, the same big-endian order
                // used by the six-byte messages below.
                long forClear = 0;
                forClear2.Add((byte)((forClear & 0xFF000000) >> 24));
                forClear2.Add((byte)((forClear & 0x00FF0000) >> 16));
                forClear2.Add((byte)((forClear & 0x0000FF00) >> 8));
                forClear2.Add((byte)((forClear & 0x000000FF) >> 0));
                _canMessageService.SendInfoMessage2(E_InfoFromWindowsTypeID.CANFilter, 4, forClear2);
            }
            if (CurrentStatus.DoActions.FTDI_SetADSBDelta.ActionNeeded)
            {
                CurrentStatus.DoActions.FTDI_SetADSBDelta.ClearActionNeeded();
                // faD and foD are the latitude and longitude spans of a distance of
                // FTDIFilterXY.Value times 1000 from the current position. The shift helper gets 0
                // as its last argument for latitude and π/2 for longitude, the current UserValue
                // is subtracted, and the absolute difference is divided by 180.0, so a span of 180
                // units would become 1.0.
                var faD = Math.Abs(TrackingData.TrackingShiftedLatitudeHaversine(CurrentStatus.TrackingData.Latitude.Value, (MappingADSBControlModel.FTDIFilterXY.Value * 1000), 0).UserValue - CurrentStatus.TrackingData.Latitude.UserValue) / 180.0;
                var foD = Math.Abs(TrackingData.TrackingShiftedLongitudeHaversine(CurrentStatus.TrackingData.Longitude.Value, CurrentStatus.TrackingData.Latitude.Value, (MappingADSBControlModel.FTDIFilterXY.Value * 1000), Math.PI / 2.0).UserValue - CurrentStatus.TrackingData.Longitude.UserValue) / 180.0;
                int forSendX;
                // Encodes the fraction as a 24-bit two's complement fixed-point number scaled by
                // 2^23 (8388608). A non-negative value is scaled directly, so 0.25 becomes
                // 2097152, or 0x200000. The result fits in 24 bits only for fractions in [-1, 1).
                if (faD >= 0)
                    forSendX = (int)(faD * 8388608L);
                else
                {
                    // For a negative fraction, adding 2^23 and then setting bit 23 gives the
                    // 24-bit two's complement bits. For example, -0.5 scales to -4194304; adding
                    // 8388608 gives 4194304 (0x400000), and OR-ing 0x800000 gives 0xC00000, which
                    // is 2^24 minus 4194304.
                    forSendX = (int)(faD * 8388608L + 8388608L);
                    forSendX |= 0x800000;
                }
                // Same encoding as forSendX, applied to the longitude fraction.
                int forSendY;
                if (foD >= 0)
                    forSendY = (int)(foD * 8388608L);
                else
                {
                    forSendY = (int)(foD * 8388608L + 8388608L);
                    forSendY |= 0x800000;
                }
                var send = new List<byte>();
                // Six bytes go out big-endian: the three bytes of forSendX (bits 23–16, 15–8,
                // 7–0), then the three of forSendY. The length argument of 6 must stay in step
                // with this list.
                send.Add((byte)((forSendX >> 16) & 0xFF));
                send.Add((byte)((forSendX >> 8) & 0xFF));
                send.Add((byte)((forSendX >> 0) & 0xFF));
                send.Add((byte)((forSendY >> 16) & 0xFF));
                send.Add((byte)((forSendY >> 8) & 0xFF));
                send.Add((byte)((forSendY >> 0) & 0xFF));
                _canMessageService.SendInfoMessage2(E_InfoFromWindowsTypeID.LatLonDelta, 6, send);
            }
            if (CurrentStatus.DoActions.FTDI_SetADSBCurrentLocation.ActionNeeded)
            {
                CurrentStatus.DoActions.FTDI_SetADSBCurrentLocation.ClearActionNeeded();
                // Sends the absolute position rather than a span, with the same /180.0 scaling and
                // 24-bit encoding as the delta block. Latitude 45 gives 0.25, so 0x200000 and
                // bytes 20 00 00. Longitude -90 gives -0.5, so 0xC00000 and bytes C0 00 00.
                var faD = (CurrentStatus.TrackingData.Latitude.UserValue / 180.0);
                var foD = (CurrentStatus.TrackingData.Longitude.UserValue / 180.0);
                int forSendX;
                if (faD >= 0)
                    forSendX = (int)(faD * 8388608L);
                else
                {
                    forSendX = (int)(faD * 8388608L + 8388608L);
                    forSendX |= 0x800000;
                }
                int forSendY;
                if (foD >= 0)
                    forSendY = (int)(foD * 8388608L);
                else
                {
                    forSendY = (int)(foD * 8388608L + 8388608L);
                    forSendY |= 0x800000;
                }
                var send = new List<byte>();
                send.Add((byte)((forSendX >> 16) & 0xFF));
                send.Add((byte)((forSendX >> 8) & 0xFF));
                send.Add((byte)((forSendX >> 0) & 0xFF));
                send.Add((byte)((forSendY >> 16) & 0xFF));
                send.Add((byte)((forSendY >> 8) & 0xFF));
                send.Add((byte)((forSendY >> 0) & 0xFF));
                _canMessageService.SendInfoMessage2(E_InfoFromWindowsTypeID.CurrentLocation, 6, send);
            }
            if (CurrentStatus.DoActions.CAN_Decode.ActionNeeded)
            {
                // Retried until SendDecode returns true. The payload and decoder are read again
                // from CurrentStatus on each attempt.
                if (_canMessageService.SendDecode(CurrentStatus.PayloadDecodeActualPayload, CurrentStatus.PayloadDecoder))
                    CurrentStatus.DoActions.CAN_Decode.ClearActionNeeded();
            }
            if (CurrentStatus.DoActions.CAN_GPSInitialSetupCommand.ActionNeeded)
            {
                // Retried on each call until GPSInitialSetupCommand reports success.
                if (_canMessageService.GPSInitialSetupCommand())
                    CurrentStatus.DoActions.CAN_GPSInitialSetupCommand.ClearActionNeeded();
            }
            if (CurrentStatus.DoActions.CAN_GPSCommand.ActionNeeded)
            {
                // GetDataOnly reads the command without clearing it, so a failed send leaves both
                // the flag and the same command in place for the next call.
                var CMD = CurrentStatus.DoActions.CAN_GPSCommand.GetDataOnly();
                if (_canMessageService.GPSSendCommand(CMD))
                    CurrentStatus.DoActions.CAN_GPSCommand.ClearActionNeeded();
            }
            if (CurrentStatus.DoActions.CAN_LightbarVersionRequest.ActionNeeded)
            {
                if (_canMessageService.LightbarRequestVersion())
                    CurrentStatus.DoActions.CAN_LightbarVersionRequest.ClearActionNeeded();
            }
            if (CurrentStatus.DoActions.CAN_LightbarDimming.ActionNeeded)
            {
                // Without the lightbar key the block does nothing, and the flag and its data stay
                // pending until HasKey becomes true.
                if (CurrentStatus.LightbarStatus.HasKey)
                {
                    // The payload is consumed before the send and the send's result is ignored, so
                    // a failed send is not retried. It must be a List<byte> with at least two
                    // entries, passed as the first and second arguments; any other payload throws
                    // out of this method.
                    var MinMax = (((List<byte>)CurrentStatus.DoActions.CAN_LightbarDimming.GetDataAndClearActionNeeded()));
                    _canMessageService.LightbarSetDimming(MinMax[0], MinMax[1], true);
                }
            }
            if (CurrentStatus.DoActions.CAN_UpdateLED_ADSB.ActionNeeded)
            {
                // The LED blocks share this pattern: they wait, flag raised, until
                // FalconuPStatus.HasKey is true, then clear and send once. Pattern and colour come
                // from the matching health entry in Errors through GetPatternFromErrorState and
                // GetColorFromErrorState.
                if (CurrentStatus.FalconuPStatus.HasKey)
                {
                    CurrentStatus.DoActions.CAN_UpdateLED_ADSB.ClearActionNeeded();
                    _canMessageService.FalconuPSetADSBLED(GetPatternFromErrorState(Errors.ADSBHealthForLED), GetColorFromErrorState(Errors.ADSBHealthForLED), true);
                }
            }
            if (CurrentStatus.DoActions.CAN_LightbarUpdateAOI.ActionNeeded)
            {
                // Cleared up front, so a request made while no display is active is dropped rather
                // than held.
                CurrentStatus.DoActions.CAN_LightbarUpdateAOI.ClearActionNeeded();
                if (LightbarDisplaysModel.HasDisplay())
                {
                    // The AOI LED is worked out only when the active display uses the
                    // red-white-blue bottom mode or includes LightBarBlank2 text. Otherwise only
                    // the swath-heading check below can send anything.
                    if (LightbarDisplaysModel.ActiveDisplay().BottomRGBMode == E_LightbarTopBotttomDisplay.TopBottomRedWhiteBlue
                    || LightbarDisplaysModel.ActiveDisplay().TextDisplayContains(E_LightbarTextDisplay.LightBarBlank2))
                    {
                            // The default index 18, signed like the error, is used when the
                            // error's magnitude exceeds every threshold in AOIList.
                            var selAOI = 18;
                        if (CurrentStatus.SwathingResults.AOIError.Value < 0)
                            selAOI = -18;
                        // Picks the first AOIList entry whose Value is at least the error's
                        // magnitude and uses its index, signed like the error. With thresholds 1,
                        // 3 and 6, an error of -4 fails entries 0 and 1 and matches entry 2,
                        // giving -2; an error of 10 matches none and keeps 18.
                        for (var i = 0; i < LightbarDisplaysModel.ActiveDisplay().AOIList.Count; i++)
                        {
                            if (Math.Abs(CurrentStatus.SwathingResults.AOIError.Value) <= LightbarDisplaysModel.ActiveDisplay().AOIList[i].Value)
                            {
                                selAOI = i;
                                if (CurrentStatus.SwathingResults.AOIError.Value < 0)
                                    selAOI = -i;
                                break;
                            }
                        }

                        // LastLightbarAOILED keeps the unflipped index. The message carries the
                        // index negated when AOIFlip is set, together with the magnitude of the
                        // error's UserValue.
                        CurrentStatus.LastLightbarAOILED = selAOI;
                        _canMessageService.LightbarSetAOI((Math.Abs(CurrentStatus.SwathingResults.AOIError.UserValue)), LightbarDisplaysModel.ActiveDisplay().AOIFlip ? -selAOI : selAOI, false);
                    }
                    // Sent whenever the display includes SwathNoSectionNum text, independently of
                    // the AOI branch. The && chain short-circuits, so FieldSwathLines is indexed
                    // by CurrentFieldNumber only after the text check passes. The heading goes out
                    // only when the current field has at least one swath line and one is selected.
                    if (LightbarDisplaysModel.ActiveDisplay().TextDisplayContains(E_LightbarTextDisplay.SwathNoSectionNum) &&
                        CurrentStatus.Swathing.FieldSwathLines[CurrentStatus.Swathing.CurrentFieldNumber].Count > 0 &&
                        CurrentStatus.SwathingResults.SelectedSwathLine != null)
                    {
                        _canMessageService.LightbarSetSwathHeading(CurrentStatus.SwathingResults.SwathHeading.UserValue, false);
                    }
                }
            }
            if (CurrentStatus.DoActions.CAN_LightbarUpdateXTrack.ActionNeeded)
            {
                CurrentStatus.DoActions.CAN_LightbarUpdateXTrack.ClearActionNeeded();
                // Cleared up front like the AOI block. Nothing is sent when no display is active,
                // or when the active display neither uses VariableRedWhiteOnly on top nor includes
                // LightBarBlank text.
                if (LightbarDisplaysModel.HasDisplay())
                {
                    if (LightbarDisplaysModel.ActiveDisplay().TopRGBMode == E_LightbarTopBotttomDisplay.VariableRedWhiteOnly
                    || LightbarDisplaysModel.ActiveDisplay().TextDisplayContains(E_LightbarTextDisplay.LightBarBlank))
                    {
                        // Same selection as the AOI LED, over XTrackList, with a default of ±22
                        // past the last threshold and no flip. The raw CrossTrackError.Value, sign
                        // included, is sent along with the index.
                        var selXTrack = 22;
                        if (CurrentStatus.SwathingResults.CrossTrackError.Value < 0)
                            selXTrack = -22;
                        for (var i = 0; i < LightbarDisplaysModel.ActiveDisplay().XTrackList.Count; i++)
                        {
                            if (Math.Abs(CurrentStatus.SwathingResults.CrossTrackError.Value) <= LightbarDisplaysModel.ActiveDisplay().XTrackList[i].Value)
                            {
                                selXTrack = i;
                                if (CurrentStatus.SwathingResults.CrossTrackError.Value < 0)
                                    selXTrack = -i;
                                break;
                            }
                        }

                        CurrentStatus.LastLightbarXTrackLED = selXTrack;
                        _canMessageService.LightbarSetXTrack(CurrentStatus.SwathingResults.CrossTrackError.Value, selXTrack, false);
                    }
                }
            }
            if (CurrentStatus.DoActions.CAN_UpdateLED_GPS.ActionNeeded)
            {
                if (CurrentStatus.FalconuPStatus.HasKey)
                {
                    CurrentStatus.DoActions.CAN_UpdateLED_GPS.ClearActionNeeded();
                    _canMessageService.FalconuPSetGPSLED(GetPatternFromErrorState(Errors.GPSHealthForLED), GetColorFromErrorState(Errors.GPSHealthForLED), true);
                }
            }
            if (CurrentStatus.DoActions.CAN_UpdateLED_CPU.ActionNeeded)
            {
                if (CurrentStatus.FalconuPStatus.HasKey)
                {
                    CurrentStatus.DoActions.CAN_UpdateLED_CPU.ClearActionNeeded();
                    _canMessageService.FalconuPSetCPULED(GetPatternFromErrorState(Errors.CPUHealthForLED), GetColorFromErrorState(Errors.CPUHealthForLED), true);
                }
            }
            if (CurrentStatus.DoActions.CAN_UpdateLED_Cloud.ActionNeeded)
            {
                if (CurrentStatus.FalconuPStatus.HasKey)
                {
                    CurrentStatus.DoActions.CAN_UpdateLED_Cloud.ClearActionNeeded();
                    _canMessageService.FalconuPSetCloudLED(GetPatternFromErrorState(Errors.CloudHealthForLED), GetColorFromErrorState(Errors.CloudHealthForLED), true);
                }
            }
            if (CurrentStatus.DoActions.CAN_UpdateLED_Comm.ActionNeeded)
            {
                if (CurrentStatus.FalconuPStatus.HasKey)
                {
                    CurrentStatus.DoActions.CAN_UpdateLED_Comm.ClearActionNeeded();
                    _canMessageService.FalconuPSetCommLED(GetPatternFromErrorState(Errors.COMMHealthForLED), GetColorFromErrorState(Errors.COMMHealthForLED), true);
                }
            }
            if (CurrentStatus.DoActions.CAN_UpdateLED_Software.ActionNeeded)
            {
                if (CurrentStatus.FalconuPStatus.HasKey)
                {
                    CurrentStatus.DoActions.CAN_UpdateLED_Software.ClearActionNeeded();
                    _canMessageService.FalconuPSetSoftwareLED(GetPatternFromErrorState(Errors.SoftwareHealthForLED), GetColorFromErrorState(Errors.SoftwareHealthForLED), true);
                }
            }
            if (CurrentStatus.DoActions.CAN_UpdateLED_Power.ActionNeeded)
            {
                if (CurrentStatus.FalconuPStatus.HasKey)
                {
                    CurrentStatus.DoActions.CAN_UpdateLED_Power.ClearActionNeeded();
                    _canMessageService.FalconuPSetPowerLED(GetPatternFromErrorState(Errors.PowerHealthForLED), GetColorFromErrorState(Errors.PowerHealthForLED), true);
                }
            }
            if (CurrentStatus.DoActions.CAN_FalconDisplayReset.ActionNeeded)
            {
                // The log entry is written before the send on every call while the flag is raised,
                // so each retry after a failed reset adds another entry. On success the last
                // heartbeat is set to DateTime.MinValue.
                _loggingService.SaveStatusLog("Display", "Commanded Reset");
                if (_canMessageService.FalconDisplayReset())
                {
                    CurrentStatus.DoActions.CAN_FalconDisplayReset.ClearActionNeeded();
                    CurrentStatus.FalconDisplayStatus.LastHeartbeat = DateTime.MinValue;
                }
            }
            if (CurrentStatus.DoActions.CAN_FalconDisplayVersionRequest.ActionNeeded)
            {
                if (_canMessageService.FalconDisplayRequestVersion())
                    CurrentStatus.DoActions.CAN_FalconDisplayVersionRequest.ClearActionNeeded();
            }
            if (CurrentStatus.DoActions.CAN_UpdateDisplayDimming.ActionNeeded)
            {
                // Unlike lightbar dimming there is no key check. The List<byte> payload is
                // consumed at once, its first two entries are sent and the result is not checked.
                var MinMax = (((List<byte>)CurrentStatus.DoActions.CAN_UpdateDisplayDimming.GetDataAndClearActionNeeded()));
                _canMessageService.DisplayBrightness(MinMax[0], MinMax[1], true);
            }
            if (CurrentStatus.DoActions.CAN_RequestElvonorFirmwareVersion.ActionNeeded)
            {
                if (_canMessageService.ElvonorRequestFirmware())
                    CurrentStatus.DoActions.CAN_RequestElvonorFirmwareVersion.ClearActionNeeded();
            }
            if (CurrentStatus.DoActions.CAN_RequestElvonorCPSFlashAMemory.ActionNeeded)
            {
                // Starts a fresh read of CPS flash section A. The read pointer returns to 0, the
                // received flag is reset and the start time is recorded in the UtcNow plus
                // UTCOffset clock used throughout this method. The first block is then requested
                // at pointer 0; the request is one-shot and its result is not checked.
                CurrentStatus.DoActions.CAN_RequestElvonorCPSFlashAMemory.ClearActionNeeded();
                CurrentStatus.AIMMSCPSStatus.MemorySectionAReadPointer = 0x00;
                CurrentStatus.AIMMSCPSStatus.MemorySectionAReceived = false;
                CurrentStatus.AIMMSCPSStatus.MemorySectionAReadRequestStart = DateTime.UtcNow + CurrentStatus.UTCOffset;
                _canMessageService.ElvonorRequestCPSFlashAMemory((byte)(CurrentStatus.AIMMSCPSStatus.MemorySectionAReadPointer));
            }
            if (CurrentStatus.DoActions.CAN_WriteElvonorCPSFlashAMemory.ActionNeeded)
            {
                CurrentStatus.DoActions.CAN_WriteElvonorCPSFlashAMemory.ClearActionNeeded();
                // The write pointer is not reset here, so whatever MemorySectionAWritePointer
                // holds when the flag is raised selects the block written from
                // UpdatingAIMMSCPSStatus. It is cast to byte.
                CurrentStatus.AIMMSCPSStatus.MemorySectionAWriteRequestStart = DateTime.UtcNow + CurrentStatus.UTCOffset;
                _canMessageService.ElvonorWriteCPSFlashAMemory((byte)CurrentStatus.AIMMSCPSStatus.MemorySectionAWritePointer, CurrentStatus.UpdatingAIMMSCPSStatus);
            }
            if (CurrentStatus.DoActions.CAN_WriteElvonorIRSFlashAMemory.ActionNeeded)
            {
                CurrentStatus.DoActions.CAN_WriteElvonorIRSFlashAMemory.ClearActionNeeded();
                // Same as the CPS write, for the IRS status and its UpdatingAIMMSIRSStatus data.
                CurrentStatus.AIMMSIRSStatus.MemorySectionAWriteRequestStart = DateTime.UtcNow + CurrentStatus.UTCOffset;
                _canMessageService.ElvonorWriteIRSFlashAMemory((byte)CurrentStatus.AIMMSIRSStatus.MemorySectionAWritePointer, CurrentStatus.UpdatingAIMMSIRSStatus);
            }
            if (CurrentStatus.DoActions.CAN_RequestElvonorCPSFlashBMemory.ActionNeeded)
            {
                CurrentStatus.DoActions.CAN_RequestElvonorCPSFlashBMemory.ClearActionNeeded();
                // Section B uses a 16-bit pointer and also keeps a running checksum. The checksum
                // is zeroed along with the pointer, so a new read starts its sum from scratch.
                CurrentStatus.AIMMSCPSStatus.MemorySectionBReadPointer = 0x0000;
                CurrentStatus.AIMMSCPSStatus.SectionBCumChkSum = 0;
                CurrentStatus.AIMMSCPSStatus.MemorySectionBReceived = false;
                CurrentStatus.AIMMSCPSStatus.MemorySectionBReadRequestStart = DateTime.UtcNow + CurrentStatus.UTCOffset;
                _canMessageService.ElvonorRequestCPSFlashBMemory((ushort)CurrentStatus.AIMMSCPSStatus.MemorySectionBReadPointer);
            }
            if (CurrentStatus.DoActions.CAN_RequestElvonorIRSFlashAMemory.ActionNeeded)
            {
                CurrentStatus.DoActions.CAN_RequestElvonorIRSFlashAMemory.ClearActionNeeded();
                // IRS section A read, set up the same way as the CPS section A read.
                CurrentStatus.AIMMSIRSStatus.MemorySectionAReadPointer = 0x00;
                CurrentStatus.AIMMSIRSStatus.MemorySectionAReceived = false;
                CurrentStatus.AIMMSIRSStatus.MemorySectionAReadRequestStart = DateTime.UtcNow + CurrentStatus.UTCOffset;
                _canMessageService.ElvonorRequestIRSFlashAMemory((byte)(CurrentStatus.AIMMSIRSStatus.MemorySectionAReadPointer));
            }
            if (CurrentStatus.DoActions.CAN_RequestElvonorIRSFlashBMemory.ActionNeeded)
            {
                CurrentStatus.DoActions.CAN_RequestElvonorIRSFlashBMemory.ClearActionNeeded();
                // IRS section B read, set up the same way as the CPS section B read, checksum
                // included.
                CurrentStatus.AIMMSIRSStatus.MemorySectionBReadPointer = 0x0000;
                CurrentStatus.AIMMSIRSStatus.SectionBCumChkSum = 0;
                CurrentStatus.AIMMSIRSStatus.MemorySectionBReceived = false;
                CurrentStatus.AIMMSIRSStatus.MemorySectionBReadRequestStart = DateTime.UtcNow + CurrentStatus.UTCOffset;
                _canMessageService.ElvonorRequestIRSFlashBMemory((ushort)CurrentStatus.AIMMSIRSStatus.MemorySectionBReadPointer);
            }
            if (CurrentStatus.DoActions.CAN_LightbarReset.ActionNeeded)
            {
                // As with the display reset, logging comes before the send and repeats on each
                // retry. Success also clears HeartBeating along with the last heartbeat time.
                _loggingService.SaveStatusLog("Lightbar", "Commanded Reset");
                if (_canMessageService.LightbarReset())
                {
                    CurrentStatus.DoActions.CAN_LightbarReset.ClearActionNeeded();
                    CurrentStatus.LightbarStatus.LastHeartbeat = DateTime.MinValue;
                    CurrentStatus.LightbarStatus.HeartBeating = false;
                }
            }
            if (CurrentStatus.DoActions.CAN_LightbarTest.ActionNeeded)
            {
                // Start and Pause disable the application menu and Stop enables it again, each
                // only after its send succeeds; a failed send leaves the flag raised for retry.
                // The lightbar diagnostics view is flagged for update on every call while the test
                // flag is raised, whether the send succeeded or not.
                switch (CurrentStatus.LightbarStatus.LEDTestState)
                {
                    case E_LEDTestState.Start:
                        if (_canMessageService.LightbarTestStart())
                        {
                            _eventAggregator.GetEvent<ApplicationMenuEnabledCommand>().Publish(false);
                            CurrentStatus.DoActions.CAN_LightbarTest.ClearActionNeeded();
                        }
                        break;
                    case E_LEDTestState.Pause:
                        if (_canMessageService.LightbarTestPause())
                        {
                            _eventAggregator.GetEvent<ApplicationMenuEnabledCommand>().Publish(false);
                            CurrentStatus.DoActions.CAN_LightbarTest.ClearActionNeeded();
                        }
                        break;
                    case E_LEDTestState.Stop:
                        if (_canMessageService.LightbarTestStop())
                        {
                            _eventAggregator.GetEvent<ApplicationMenuEnabledCommand>().Publish(true);
                            CurrentStatus.DoActions.CAN_LightbarTest.ClearActionNeeded();
                        }
                        break;
                }
                CurrentStatus.ViewsNeedsUpdate.DiagnosticsLightbar.SetViewNeedsUpdate();
            }
            if (CurrentStatus.DoActions.AutoDispersalTest.ActionNeeded)
            {
                // This block and the five after it are one-shot and send no CAN message
                // themselves. Each clears its flag, publishes the menu as enabled only when the
                // matching testing flag is false, and flags the output view for refresh. The menu
                // therefore stays disabled while that output is under test.
                CurrentStatus.DoActions.AutoDispersalTest.ClearActionNeeded();
                _eventAggregator.GetEvent<ApplicationMenuEnabledCommand>().Publish(!CurrentStatus.FalconuPStatus.AutoDispersalTesting);
                CurrentStatus.ViewsNeedsUpdate.DevicesOutput.SetViewNeedsUpdate();
            }
            if (CurrentStatus.DoActions.BoomValveTest.ActionNeeded)
            {
                CurrentStatus.DoActions.BoomValveTest.ClearActionNeeded();
                _eventAggregator.GetEvent<ApplicationMenuEnabledCommand>().Publish(!CurrentStatus.FalconuPStatus.BoomValveActuateTesting);
                CurrentStatus.ViewsNeedsUpdate.DevicesOutput.SetViewNeedsUpdate();
            }
            if (CurrentStatus.DoActions.SmallRelayTest.ActionNeeded)
            {
                CurrentStatus.DoActions.SmallRelayTest.ClearActionNeeded();
                _eventAggregator.GetEvent<ApplicationMenuEnabledCommand>().Publish(!CurrentStatus.FalconuPStatus.SmallRelayTesting);
                CurrentStatus.ViewsNeedsUpdate.DevicesOutput.SetViewNeedsUpdate();
            }
            if (CurrentStatus.DoActions.IOOutput1Test.ActionNeeded)
            {
                CurrentStatus.DoActions.IOOutput1Test.ClearActionNeeded();
                _eventAggregator.GetEvent<ApplicationMenuEnabledCommand>().Publish(!CurrentStatus.FalconuPStatus.IOOutput1Testing);
                CurrentStatus.ViewsNeedsUpdate.DevicesOutput.SetViewNeedsUpdate();
            }
            if (CurrentStatus.DoActions.COMOutput1Test.ActionNeeded)
            {
                CurrentStatus.DoActions.COMOutput1Test.ClearActionNeeded();
                _eventAggregator.GetEvent<ApplicationMenuEnabledCommand>().Publish(!CurrentStatus.FalconuPStatus.COMOutput1Testing);
                CurrentStatus.ViewsNeedsUpdate.DevicesOutput.SetViewNeedsUpdate();
            }
            if (CurrentStatus.DoActions.COMIO1OutTest.ActionNeeded)
            {
                CurrentStatus.DoActions.COMIO1OutTest.ClearActionNeeded();
                _eventAggregator.GetEvent<ApplicationMenuEnabledCommand>().Publish(!CurrentStatus.FalconuPStatus.COMIO1OutTesting);
                CurrentStatus.ViewsNeedsUpdate.DevicesOutput.SetViewNeedsUpdate();
            }
            if (CurrentStatus.DoActions.CAN_LightbarDisplayVersion.ActionNeeded)
            {
                if (_canMessageService.LightbarDisplayVersion())
                {
                    CurrentStatus.DoActions.CAN_LightbarDisplayVersion.ClearActionNeeded();
                }
            }
            if (CurrentStatus.DoActions.CAN_IntelliFlowReset.ActionNeeded)
            {
                // Logging repeats on each retry, as for the other resets. On success the last
                // heartbeat is set to DateTime.MinValue and the five profile requests on
                // _canMessageService are marked as not succeeded.
                _loggingService.SaveStatusLog("IF3", "Commanded Reset");
                if (_canMessageService.FlowControlReset())
                {
                    CurrentStatus.DoActions.CAN_IntelliFlowReset.ClearActionNeeded();
                    CurrentStatus.IntelliFlowStatus.LastHeartbeat = DateTime.MinValue;
                    _canMessageService.FlowControlRequestHardwareProfile.Success = false;
                    _canMessageService.FlowControlRequestGateCalibrationHealthProfile.Success = false;
                    _canMessageService.FlowControlRequestGateCalibrationInfoProfile.Success = false;
                    _canMessageService.FlowControlRequestGateSettingsProfile.Success = false;
                    _canMessageService.FlowControlRequestPrimaryLiquidSettingsProfile.Success = false;
                }
            }
            if (CurrentStatus.DoActions.CAN_IntelliFlowOpenValve.ActionNeeded)
            {
                CurrentStatus.DoActions.CAN_IntelliFlowOpenValve.ClearActionNeeded();
                // Open and close share FlowControlSetPrimaryDirectLiquidCommands and differ only
                // in the fourth argument: 0 here, 1 for close. The fifth is TestValveOpenCloseTime
                // cast to int, and the third is true only when a flow switch is required.
                _canMessageService.FlowControlSetPrimaryDirectLiquidCommands(false, true, DevicesLiquidAccessoriesModel.FlowSwitchInput == E_FlowSwitchRequirements.SwitchRequired, 0, (int)DevicesLiquidAdvancedModel.TestValveOpenCloseTime.Value);
            }
            if (CurrentStatus.DoActions.CAN_IntelliFlowCloseValve.ActionNeeded)
            {
                CurrentStatus.DoActions.CAN_IntelliFlowCloseValve.ClearActionNeeded();
                _canMessageService.FlowControlSetPrimaryDirectLiquidCommands(false, true, DevicesLiquidAccessoriesModel.FlowSwitchInput == E_FlowSwitchRequirements.SwitchRequired, 1, (int)DevicesLiquidAdvancedModel.TestValveOpenCloseTime.Value);
            }
            if (CurrentStatus.DoActions.CAN_LegacyIntelliFlowOpenValve.ActionNeeded)
            {
                // Legacy open and close pass their payload straight through and consume it
                // whatever the send returns.
                _canMessageService.LegacyIFSendOpenMessage(CurrentStatus.DoActions.CAN_LegacyIntelliFlowOpenValve.GetDataAndClearActionNeeded());
            }
            if (CurrentStatus.DoActions.CAN_LegacyIntelliFlowCloseValve.ActionNeeded)
            {
                _canMessageService.LegacyIFSendCloseMessage(CurrentStatus.DoActions.CAN_LegacyIntelliFlowCloseValve.GetDataAndClearActionNeeded());
            }
            if (CurrentStatus.DoActions.CAN_IntelliFlowGotoValveEncoder.ActionNeeded)
            {
                // The goto-encoder request uses command 3, with the payload cast to int as the
                // fifth argument in place of the valve time.
                var encCount = (int)(CurrentStatus.DoActions.CAN_IntelliFlowGotoValveEncoder.GetDataAndClearActionNeeded());
                _canMessageService.FlowControlSetPrimaryDirectLiquidCommands(false, true, DevicesLiquidAccessoriesModel.FlowSwitchInput == E_FlowSwitchRequirements.SwitchRequired, 3, encCount);
            }
            if (CurrentStatus.DoActions.IntelliFlowStartStopValveMove.ActionNeeded)
            {
                // The boolean payload sets the menu's enabled state and, only when true, raises
                // SetRunStatus. The diagnostics view refreshes either way.
                var enable = (bool)(CurrentStatus.DoActions.IntelliFlowStartStopValveMove.GetDataAndClearActionNeeded());
                _eventAggregator.GetEvent<ApplicationMenuEnabledCommand>().Publish(enable);
                if (enable)
                {
                    CurrentStatus.IntelliFlowStatus.SetRunStatus = true;
                }
                CurrentStatus.ViewsNeedsUpdate.DiagnosticsFlowController.SetViewNeedsUpdate();
            }
            if (CurrentStatus.DoActions.LegacyIntelliFlowStartStopValveMove.ActionNeeded)
            {
                var enable = (bool)(CurrentStatus.DoActions.LegacyIntelliFlowStartStopValveMove.GetDataAndClearActionNeeded());
                _eventAggregator.GetEvent<ApplicationMenuEnabledCommand>().Publish(enable);
                if (enable)
                {
                    // Raising CAN_LegacySendGotoAD with the string 2000 hands the move to that
                    // later block. It runs further down in this same call and retries until
                    // LegacyIFSendGotoADMessage succeeds.
                    CurrentStatus.DoActions.CAN_LegacySendGotoAD.SetActionNeeded("2000");
                }
                CurrentStatus.ViewsNeedsUpdate.DiagnosticsFlowController.SetViewNeedsUpdate();
            }
            if (CurrentStatus.DoActions.CAN_FalconLiquidValveTestStartSet.ActionNeeded)
            {
                // Rounds the double payload half up by adding 0.5 before the byte cast, then caps
                // it at 100. For example, 42.6 becomes 43, 42.4 becomes 42 and 130.0 becomes 100.
                var valveOp = (byte)((double)CurrentStatus.DoActions.CAN_FalconLiquidValveTestStartSet.GetDataAndClearActionNeeded() + 0.5);
                if (valveOp > 100)
                    valveOp = 100;
                _canMessageService.FalconFlowControlStartSetValveTest(valveOp);
            }
            if (CurrentStatus.DoActions.FalconFlowStopValveMove.ActionNeeded)
            {
                CurrentStatus.DoActions.FalconFlowStopValveMove.ClearActionNeeded();
                _canMessageService.FalconFlowControlStopValveTest();
            }
            if (CurrentStatus.DoActions.CAN_FalconFlowReset.ActionNeeded)
            {
                _loggingService.SaveStatusLog("Falcon Flow", "Commanded Reset");
                // Reset is done by sending FalconFlowControlEnable(false). On success the local
                // FalconLiquidStatus is reset too. The log line repeats on each retry.
                if (_canMessageService.FalconFlowControlEnable(false))
                {
                    CurrentStatus.DoActions.CAN_FalconFlowReset.ClearActionNeeded();
                    CurrentStatus.FalconLiquidStatus.Reset();
                }
            }
            if (CurrentStatus.DoActions.IntelliFlowDryGateCalRenewTable.ActionNeeded)
            {
                // The flag is cleared before any work, so a failure inside the try is logged once
                // and not retried.
                CurrentStatus.DoActions.IntelliFlowDryGateCalRenewTable.ClearActionNeeded();
                try
                {
                    // CheckCalOpenings decides whether a table is built at all. When it returns
                    // false, GateCalOrdered is false and the previous CalTableSixteenthsMin is
                    // left as it was.
                    CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.GateCalOrdered = CheckCalOpenings();
                    if (CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.GateCalOrdered)
                    {
                        CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.GateCalOrdered = true;
                        // A new list is started each time, so the table is rebuilt from scratch.
                        // Its first two entries are 0 and 0 for a hard-closed gate. Otherwise they
                        // are 0 and the rounded midpoint of the soft and latched encoder readings;
                        // soft 120 and latched 100 give 110.
                        CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CalTableSixteenthsMin = new List<int>();
                        var encInc = 0.0;
                        if (CurrentStatus.IntelliFlowStatus.GateSettings.GateClosedPosition == E_GateClosedPosition.HardClosed)
                        {
                            CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CalTableSixteenthsMin.Add(0);
                            CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CalTableSixteenthsMin.Add(0);
                        }
                        else
                        {
                            CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CalTableSixteenthsMin.Add(0);
                            encInc = ((CurrentStatus.IntelliFlowStatus.GateSettings.SoftEncoder.Value + CurrentStatus.IntelliFlowStatus.GateSettings.LatchedEncoder.Value) / 2.0);
                            CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CalTableSixteenthsMin.Add((int)Math.Round(encInc, 0));
                        }
                        // Walks calibration points 0 through GateMaxEncoderSettings inclusive, so
                        // Position and EncoderAtPosition need at least GateMaxEncoderSettings + 1
                        // entries. A shorter list throws into the catch below, leaving the entries
                        // added so far in the table.
                        for (var i = 0; i <= CurrentStatus.IntelliFlowStatus.GateSettings.GateMaxEncoderSettings; i++)
                        {
                            var levelRange = 0;
                            // levelRange is half the Position gap to the previous point, or half
                            // of Position[0] for the first point, using integer division.
                            if (i == 0)
                            {
                                levelRange = (CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.Position[i]) / 2;
                            }
                            else
                            {
                                levelRange = (CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.Position[i] - CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.Position[i - 1]) / 2;
                            }
                            var segmentStepSize = 0.0;
                            // segmentStepSize is the encoder distance per table entry across this
                            // segment. The first segment starts from the latched encoder reading
                            // for a hard-closed gate and from the soft reading otherwise; later
                            // segments start from the previous calibration point.
                            if (i == 0)
                            {
                                if (CurrentStatus.IntelliFlowStatus.GateSettings.GateClosedPosition == E_GateClosedPosition.HardClosed)
                                {
                                    segmentStepSize = (double)(CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.EncoderAtPosition[i].Value - CurrentStatus.IntelliFlowStatus.GateSettings.LatchedEncoder.Value) / levelRange;
                                }
                                else
                                {
                                    segmentStepSize = (double)(CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.EncoderAtPosition[i].Value - CurrentStatus.IntelliFlowStatus.GateSettings.SoftEncoder.Value) / levelRange;
                                }
                            }
                            else
                            {
                                segmentStepSize = (double)(CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.EncoderAtPosition[i].Value - CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.EncoderAtPosition[i - 1].Value) / levelRange;
                            }
                            //overcloseing
                            if (i == 0)
                            {
                                // Each segment's entries start half a step past its base and
                                // advance one step at a time, so entry k sits at base + (k + 0.5)
                                // × step. For a hard-closed gate with latched 100, Position[0] 4
                                // and EncoderAtPosition[0] 300, the step is (300 − 100) / 2 = 100
                                // and the entries are 150 and 250. A next point at Position 8,
                                // encoder 500, adds 350 and 450.
                                if (CurrentStatus.IntelliFlowStatus.GateSettings.GateClosedPosition == E_GateClosedPosition.HardClosed)
                                {
                                    encInc = (CurrentStatus.IntelliFlowStatus.GateSettings.LatchedEncoder.Value - segmentStepSize / 2.0);
                                }
                                else
                                {
                                    encInc = (CurrentStatus.IntelliFlowStatus.GateSettings.SoftEncoder.Value - segmentStepSize / 2.0);
                                }
                                // The first segment adds Position[0] / 2 entries.
                                for (var j = 0; j < CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.Position[0] / 2; j++)
                                {
                                    encInc += segmentStepSize;
                                    CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CalTableSixteenthsMin.Add((int)Math.Round(encInc, 0));
                                }
                            }
                            else
                            {
                                encInc = (CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.EncoderAtPosition[i - 1].Value - segmentStepSize / 2.0);

                                // Later segments add Position[i] / 2 minus Position[i − 1] / 2
                                // entries. Each is rounded to an integer with Math.Round's default
                                // rule, which rounds .5 to the even neighbour.
                                for (var j = CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.Position[i - 1] / 2; j < CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.Position[i] / 2; j++)
                                {
                                    encInc += segmentStepSize;
                                    CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CalTableSixteenthsMin.Add((int)Math.Round(encInc, 0));
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs the failure with a timestamp and CODE_FILE, and puts the exception text
                    // into the file body.
                    var fileText = string.Format("{0} : Failed  : IntelliFlowDryGateCalRenewTableDoAction [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                    _loggingService.SaveLogFile(fileText, string.Format("{0} : Exception : {1}.", fileText, ex.ToString()));
                }
            }
            if (CurrentStatus.DoActions.TLElectricGateCalRenewTable.ActionNeeded)
            {
                try
                {
                    // maxVariance is the 5-inch limit unless the gate type is ThirtySeconds, where
                    // the gear ratio picks the 2:1 or the 1.5:1 limit. It is passed to GateCalGood
                    // along with the setup encoders and calibration bounds.
                    var maxVariance = DevicesElectricGateSetupModel.MaxLatchVariance_5Inch.UserValue;
                    if (DevicesElectricGateSetupModel.GateType == E_GateType.ThirtySeconds)
                        maxVariance = DevicesElectricGateSetupModel.GateGearRatio_7_5 == E_7_5_GateGearRatio.Ratio_2_to_1 ? DevicesElectricGateSetupModel.MaxLatchVariance_7_5Inch_2_to_1_Gearing.UserValue : DevicesElectricGateSetupModel.MaxLatchVariance_7_5Inch_1_5_to_1_Gearing.UserValue;
                    var result = CurrentStatus.TLElectricGateStatus.GateCalGood(DevicesElectricGateSetupModel.GateType, DevicesElectricGateSetupModel.GateGearRatio_7_5, DevicesElectricGateSetupModel.GateClosedPosition, DevicesElectricGateSetupModel.LatchedEncoder.UserValue, DevicesElectricGateSetupModel.SoftEncoder.UserValue, DevicesElectricGateSetupModel.Min_Cal_5Inch.UserValue, DevicesElectricGateSetupModel.Max_Cal_5Inch.UserValue, DevicesElectricGateSetupModel.Min_Cal_7_5Inch.UserValue, DevicesElectricGateSetupModel.Max_Cal_7_5Inch.UserValue, maxVariance, false, out string errMessage);
                    // The table is built, and the flag cleared, only when GateCalGood passes and
                    // the calibration error state is still Unknown. Otherwise the flag stays
                    // raised and the check runs again on every call.
                    if (Errors.TLElectricGateCalibration.ErrorState == E_ErrorState.Unknown && result)
                    {
                        CurrentStatus.DoActions.TLElectricGateCalRenewTable.ClearActionNeeded();
                        double encInc;
                        double learnedInterval;
                        CurrentStatus.TLElectricGateStatus.CalTableThirtySecondsMin = new List<double>();
                        encInc = 0.0;
                        learnedInterval = 0.0;
                        // learnedInterval is picked by the same gate type and gear ratio rules as
                        // maxVariance. It stays 0.0 for any other gate type or ratio.
                        switch (DevicesElectricGateSetupModel.GateType)
                        {
                            case E_GateType.FiveInch:
                                learnedInterval = DevicesElectricGateSetupModel.MaxLatchVariance_5Inch.UserValue;
                                break;
                            case E_GateType.ThirtySeconds:
                                switch (DevicesElectricGateSetupModel.GateGearRatio_7_5)
                                {
                                    case E_7_5_GateGearRatio.Ratio_1_5_to_1:
                                        learnedInterval = DevicesElectricGateSetupModel.MaxLatchVariance_7_5Inch_1_5_to_1_Gearing.UserValue;
                                        break;
                                    case E_7_5_GateGearRatio.Ratio_2_to_1:
                                        learnedInterval = DevicesElectricGateSetupModel.MaxLatchVariance_7_5Inch_2_to_1_Gearing.UserValue;
                                        break;
                                }
                                break;
                        }
                        // The table opens with 0.0 entries and the latched encoder plus
                        // learnedInterval. A hard-closed gate gets 0.0, 0.0 and that value;
                        // otherwise the order is 0.0, that value and an over-close encoder
                        // reading.
                        if (DevicesElectricGateSetupModel.GateClosedPosition == E_GateClosedPosition.HardClosed)
                        {
                            CurrentStatus.TLElectricGateStatus.CalTableThirtySecondsMin.Add(0.0);
                            CurrentStatus.TLElectricGateStatus.CalTableThirtySecondsMin.Add(0.0);
                            CurrentStatus.TLElectricGateStatus.CalTableThirtySecondsMin.Add(DevicesElectricGateSetupModel.LatchedEncoder.UserValue + learnedInterval);
                        }
                        else
                        {
                            CurrentStatus.TLElectricGateStatus.CalTableThirtySecondsMin.Add(0.0);
                            CurrentStatus.TLElectricGateStatus.CalTableThirtySecondsMin.Add(DevicesElectricGateSetupModel.LatchedEncoder.UserValue + learnedInterval);
                            // The over-close reading is one and a half first-segment steps below
                            // EncoderAtPosition[0]. It falls back to EncoderAtPosition[0] itself
                            // when the soft encoder lies above that point. With points at 1000 and
                            // 1400 four levels apart, the step is 100 and the reading is 850,
                            // unless the soft encoder exceeds 850.
                            var hardStepSize = (CurrentStatus.TLElectricGateStatus.EncoderAtPosition[1].UserValue - CurrentStatus.TLElectricGateStatus.EncoderAtPosition[0].UserValue) / (CurrentStatus.TLElectricGateStatus.LevelAtPosition[1] - CurrentStatus.TLElectricGateStatus.LevelAtPosition[0]);
                            var encOvercloseEnc = CurrentStatus.TLElectricGateStatus.EncoderAtPosition[0].UserValue - (hardStepSize * 1.5);
                            if (DevicesElectricGateSetupModel.SoftEncoder.UserValue > encOvercloseEnc)
                                encOvercloseEnc = CurrentStatus.TLElectricGateStatus.EncoderAtPosition[0].UserValue;
                            CurrentStatus.TLElectricGateStatus.CalTableThirtySecondsMin.Add(encOvercloseEnc);
                        }
                        // Builds 14 segments for a FiveInch gate and 16 otherwise, so
                        // EncoderAtPosition and LevelAtPosition need one more entry than the
                        // segment count.
                        for (var i = 0; i < (DevicesElectricGateSetupModel.GateType == E_GateType.FiveInch ? 14 : 16); i++)
                        {
                            var segmentStepSize = (CurrentStatus.TLElectricGateStatus.EncoderAtPosition[i + 1].UserValue - CurrentStatus.TLElectricGateStatus.EncoderAtPosition[i].UserValue) / (CurrentStatus.TLElectricGateStatus.LevelAtPosition[(i + 1)] - CurrentStatus.TLElectricGateStatus.LevelAtPosition[i]);
                            // A segment whose encoder reading falls as the level rises gives a
                            // negative step. The whole table is then set to null, building stops
                            // and the final entry below is skipped.
                            if (segmentStepSize < 0.0)
                            {
                                CurrentStatus.TLElectricGateStatus.CalTableThirtySecondsMin = null;
                                break;
                            }
                            else
                            {
                                // Adds one entry per level, from LevelAtPosition[i] up to the
                                // level before LevelAtPosition[i + 1], each half a step below the
                                // straight-line encoder at that level. From 1000 at level 2 to
                                // 1400 at level 6, the step is 100 and the entries are 950, 1050,
                                // 1150 and 1250. Unlike the dry-gate table, these entries are not
                                // rounded.
                                encInc = CurrentStatus.TLElectricGateStatus.EncoderAtPosition[i].UserValue - (segmentStepSize * 1.5);
                                for (var j = CurrentStatus.TLElectricGateStatus.LevelAtPosition[i]; j < CurrentStatus.TLElectricGateStatus.LevelAtPosition[i + 1]; j++)
                                {
                                    encInc += segmentStepSize;
                                    CurrentStatus.TLElectricGateStatus.CalTableThirtySecondsMin.Add(encInc);
                                }
                            }
                        }
                        if (CurrentStatus.TLElectricGateStatus.CalTableThirtySecondsMin != null)
                        {
                            // A final entry half a step below EncoderAtPosition[16] closes the
                            // table, using the step between points 15 and 16 for both gate types.
                            var segmentStepSize = (CurrentStatus.TLElectricGateStatus.EncoderAtPosition[16].UserValue - CurrentStatus.TLElectricGateStatus.EncoderAtPosition[15].UserValue) / (CurrentStatus.TLElectricGateStatus.LevelAtPosition[16] - CurrentStatus.TLElectricGateStatus.LevelAtPosition[15]);
                            CurrentStatus.TLElectricGateStatus.CalTableThirtySecondsMin.Add(CurrentStatus.TLElectricGateStatus.EncoderAtPosition[16].UserValue - (segmentStepSize * 0.5));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // If the exception comes before the flag is cleared, the flag stays raised and
                    // the whole calculation is tried again on the next call.
                    var fileText = string.Format("{0} : Failed  : TLElectricGateCalRenewTable [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                    _loggingService.SaveLogFile(fileText, string.Format("{0} : Exception : {1}.", fileText, ex.ToString()));
                }
            }
            if (CurrentStatus.DoActions.CAN_EnableCommand.ActionNeeded)
            {
                // While the display is heartbeating, the enable is sent only if its firmware
                // compares greater than VersionData.DisplayFirmware.VersionInfoList[0]; otherwise
                // the request is dropped without a send. With no heartbeat the enable is sent
                // unconditionally. In both sending paths the flag clears only when CAN_Enable
                // succeeds, and each try passes the current CurrentStatus.CAN_Enabled.
                if ((CurrentStatus.FalconDisplayStatus.HeartBeating))
                {
                    if (CurrentStatus.FalconDisplayStatus.FirmwareVersionInfo.Compare(VersionData.DisplayFirmware.VersionInfoList[0]) > 0)
                    {
                        if (_canMessageService.CAN_Enable(CurrentStatus.CAN_Enabled))
                        {
                            CurrentStatus.DoActions.CAN_EnableCommand.ClearActionNeeded();
                        }
                    }
                    else
                    {
                        CurrentStatus.DoActions.CAN_EnableCommand.ClearActionNeeded();
                    }
                }
                else
                { 
                    if (_canMessageService.CAN_Enable(CurrentStatus.CAN_Enabled))
                    {
                        CurrentStatus.DoActions.CAN_EnableCommand.ClearActionNeeded();
                    }
                }
            }
            if (CurrentStatus.DoActions.CAN_Enable_GPSOnly_Command.ActionNeeded)
            {
                // The payload stays pending through GetDataOnly, so a failed send is retried with
                // the same value.
                var enable = CurrentStatus.DoActions.CAN_Enable_GPSOnly_Command.GetDataOnly();
                if (_canMessageService.CAN_Enable_GPSOnly(enable))
                {
                    CurrentStatus.DoActions.CAN_Enable_GPSOnly_Command.ClearActionNeeded();
                }
            }
            if (CurrentStatus.DoActions.CAN_StartEnterExitCommand.ActionNeeded)
            {
                // The payload must unbox to double. The start, update and stop blocks all call
                // LightbarSetCircleEnterExit and differ in the first argument, true to start and
                // false to update, and in how the face is chosen.
                var triggerOffset = (double)CurrentStatus.DoActions.CAN_StartEnterExitCommand.GetDataAndClearActionNeeded();
                var smileType = E_LightbarSmileTransition.Sad;
                // In IntelliFlow with TimeMarked liquid flow, the face depends on whether a
                // post-intercept polygon exists. If it does, the face is SmileToFrown inside the
                // polygon and Sad outside; if not, Smile. In every other mode it is Smile inside
                // and Sad outside.
                if (ApplicationFlowControlModel.FlowMode == E_FlowMode.IntelliFlow
                    && ApplicationFlowControlLiquidModel.FlowTypeLiquid == E_FlowType.TimeMarked)
                {
                    if (CurrentStatus.Polygons.CurrentInterceptInfo.PostInterceptPoly != null)
                    {
                        if (CurrentStatus.Polygons.InsidePoly)
                        {
                            smileType = E_LightbarSmileTransition.SmileToFrown;
                        }
                        else
                        {
                            smileType = E_LightbarSmileTransition.Sad;
                        }
                    }
                    else
                    {
                        smileType = E_LightbarSmileTransition.Smile;
                    }
                }
                else
                {
                    smileType = CurrentStatus.Polygons.InsidePoly ? E_LightbarSmileTransition.Smile : E_LightbarSmileTransition.Sad;
                }
                _canMessageService.LightbarSetCircleEnterExit(true, smileType, triggerOffset);
            }
            if (CurrentStatus.DoActions.CAN_UpdateEnterExitCommand.ActionNeeded)
            {
                // Same selection as the start block; only the first argument, false here, differs.
                var triggerOffset = (double)CurrentStatus.DoActions.CAN_UpdateEnterExitCommand.GetDataAndClearActionNeeded();
                var smileType = E_LightbarSmileTransition.Sad;
                if (ApplicationFlowControlModel.FlowMode == E_FlowMode.IntelliFlow
                    && ApplicationFlowControlLiquidModel.FlowTypeLiquid == E_FlowType.TimeMarked)
                {
                    if (CurrentStatus.Polygons.CurrentInterceptInfo.PostInterceptPoly != null)
                    {
                        if (CurrentStatus.Polygons.InsidePoly)
                        {
                            smileType = E_LightbarSmileTransition.SmileToFrown;
                        }
                        else
                        {
                            smileType = E_LightbarSmileTransition.Sad;
                        }
                    }
                    else
                    {
                        smileType = E_LightbarSmileTransition.Smile;
                    }
                }
                else
                {
                    smileType = CurrentStatus.Polygons.InsidePoly ? E_LightbarSmileTransition.Smile : E_LightbarSmileTransition.Sad;
                }
                _canMessageService.LightbarSetCircleEnterExit(false, smileType, triggerOffset);
            }
            if (CurrentStatus.DoActions.CAN_StopEnterExitCommand.ActionNeeded)
            {
                CurrentStatus.DoActions.CAN_StopEnterExitCommand.ClearActionNeeded();
                // Stop uses the Stop face with a zero offset and needs no payload.
                _canMessageService.LightbarSetCircleEnterExit(true, E_LightbarSmileTransition.Stop, 0.0);
            }
            if (CurrentStatus.DoActions.CAN_LightbarEdgeCommand.ActionNeeded)
            {
                CurrentStatus.DoActions.CAN_LightbarEdgeCommand.ClearActionNeeded();
                // Sends the distance and time to the edge as they stand when this runs, not when
                // the flag was raised.
                _canMessageService.LightbarEdgeTimingCommand(CurrentStatus.DistanceToEdge.Value, CurrentStatus.TimeToEdge.Value);
            }
            //FLOWSTART
            if (CurrentStatus.DoActions.CAN_FlowControlRequestHardware.ActionNeeded)
            {
                // The five flow-controller requests send first and clear afterwards, ignoring the
                // send's result, so each is a one-shot request.
                _canMessageService.FlowControlRequestHardware();
                CurrentStatus.DoActions.CAN_FlowControlRequestHardware.ClearActionNeeded();
            }
            if (CurrentStatus.DoActions.CAN_FlowControlRequestGateCalibrationHealth.ActionNeeded)
            {
                _canMessageService.FlowControlRequestGateCalibrationHealth();
                CurrentStatus.DoActions.CAN_FlowControlRequestGateCalibrationHealth.ClearActionNeeded();
            }
            if (CurrentStatus.DoActions.CAN_FlowControlRequestGateCalibrationInfo.ActionNeeded)
            {
                _canMessageService.FlowControlRequestGateCalibrationInfo();
                CurrentStatus.DoActions.CAN_FlowControlRequestGateCalibrationInfo.ClearActionNeeded();
            }
            if (CurrentStatus.DoActions.CAN_FlowControlRequestGateSettings.ActionNeeded)
            {
                _canMessageService.FlowControlRequestGateSettings();
                CurrentStatus.DoActions.CAN_FlowControlRequestGateSettings.ClearActionNeeded();
            }
            if (CurrentStatus.DoActions.CAN_FlowControlRequestPrimaryLiquidSettings.ActionNeeded)
            {
                _canMessageService.FlowControlRequestPrimaryLiquidSettings();
                CurrentStatus.DoActions.CAN_FlowControlRequestPrimaryLiquidSettings.ClearActionNeeded();
            }
            if (CurrentStatus.DoActions.CAN_FlowControlLiquidSetOpMode.ActionNeeded)
            {
                var opModes = CurrentStatus.DoActions.CAN_FlowControlLiquidSetOpMode.GetDataAndClearActionNeeded();
                // Liquid mode sends only the first op mode, with -1 in the second slot. The dry
                // variant below sends both entries of its payload.
                _canMessageService.FlowControlSetOpMode(opModes[0], -1);
            }
            if (CurrentStatus.DoActions.CAN_FlowControlDrySetOpModeAndDevices.ActionNeeded)
            {
                var opModes = CurrentStatus.DoActions.CAN_FlowControlDrySetOpModeAndDevices.GetDataAndClearActionNeeded();
                _canMessageService.FlowControlSetOpMode(opModes[0], opModes[1]);
            }
            if (CurrentStatus.DoActions.CAN_SendMeterate.ActionNeeded)
            {
                // Cleared first. The block compares the wanted meterate command with the last one
                // sent, tracked in LastMeterateVoltage and LastMeterateActiveState, and sends only
                // on a change.
                CurrentStatus.DoActions.CAN_SendMeterate.ClearActionNeeded();
                if (CurrentStatus.InMeterateCal && CurrentStatus.MeterCalIndexUnderTest >= 0)
                {
                    // During meter calibration the target is the calibration voltage at the index
                    // under test, in rounded millivolts: 2.3456 becomes 2346. It is sent when it
                    // differs from the last voltage or the last state was not Enabled, and both
                    // trackers are then updated.
                    var meterReCalTargetMillivolts = (int)Math.Round((DevicesMeterateSetupModel.MotorCalVoltageArray[CurrentStatus.MeterCalIndexUnderTest]) * 1000.0, 0);
                    if (meterReCalTargetMillivolts != CurrentStatus.LastMeterateVoltage || CurrentStatus.LastMeterateActiveState != E_MeterateActiveState.Enabled)
                    {
                        _canMessageService.MeterateCOM(meterReCalTargetMillivolts, true, false);
                        CurrentStatus.LastMeterateActiveState = E_MeterateActiveState.Enabled;
                        CurrentStatus.LastMeterateVoltage = meterReCalTargetMillivolts;
                    }
                }
                else
                {
                    // Outside calibration the target comes from CurrentMeterateVoltage. A send
                    // happens when the model's state is Enabled and the voltage changed, or when
                    // the state itself changed. With last 1500 mV and Enabled, a new 1500 mV sends
                    // nothing; switching to any other state sends 0 with the second argument false
                    // and records 0.
                    var meterateTargetMillivolts = (int)Math.Round(CurrentStatus.CurrentMeterateVoltage.Value * 1000.0, 0);
                    if ((ApplicationFlowControlDryMeteredModel.MeterateActiveState == E_MeterateActiveState.Enabled && meterateTargetMillivolts != CurrentStatus.LastMeterateVoltage) ||
                        (CurrentStatus.LastMeterateActiveState != ApplicationFlowControlDryMeteredModel.MeterateActiveState))
                    {
                        if (ApplicationFlowControlDryMeteredModel.MeterateActiveState == E_MeterateActiveState.Enabled)
                        {
                            _canMessageService.MeterateCOM(meterateTargetMillivolts, true, false);
                            CurrentStatus.LastMeterateVoltage = meterateTargetMillivolts;
                        }
                        else
                        {
                            _canMessageService.MeterateCOM(0, false, false);
                            CurrentStatus.LastMeterateVoltage = 0;
                        }
                    }
                    // The state is recorded even when nothing was sent, so the next call compares
                    // against the model's current state.
                    CurrentStatus.LastMeterateActiveState = ApplicationFlowControlDryMeteredModel.MeterateActiveState;
                }
            }
            if (CurrentStatus.DoActions.CAN_GeneralSendPrimaryTargetApplicationRate.ActionNeeded)
            {
                // The rate is scaled by 10000 and cast to uint, so 2.5 goes out as 25000.
                // IntelliFlow2023 takes it from FalconLiquidStatus. Every other liquid controller
                // takes it from the IntelliFlow primary liquid status and, for a non-zero rate,
                // also handles trim.
                if (ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.IntelliFlow2023)
                {
                    _canMessageService.GeneralSetPrimaryTargetApplicationRate((uint)(CurrentStatus.FalconLiquidStatus.TargetRateCumulative.Value * 10000.0), true);
                }
                else
                {
                    _canMessageService.GeneralSetPrimaryTargetApplicationRate((uint)(CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryTargetRateCumulative.Value * 10000.0), true);
                    if (CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryTargetRateCumulative.Value != 0)
                    {
                        // Firmware comparing at or above VersionInfoList[8] gets a trim reset
                        // message. Older firmware gets a trim percentage queued in
                        // CAN_GeneralTrimUpDnPercent, sent further down in this same call, plus an
                        // immediate trim percent of 1. The last advanced model then records
                        // RateIncrement.
                        if (CurrentStatus.IntelliFlowStatus.FirmwwareVersionInfo.Compare(VersionData.IF2_3Firmware.VersionInfoList[8]) >= 0)
                        {
                            _canMessageService.FlowControlResetTrim();
                        }
                        else
                        {
                            // The queued value is TrimUpDnValue as a share of the target
                            // application rate, times 100 and then 1000, truncated to int. A trim
                            // of 0.5 on a target of 10 queues 5000.
                            CurrentStatus.DoActions.CAN_GeneralTrimUpDnPercent.SetActionNeeded((int)(((DevicesLiquidAdvancedModel.TrimUpDnValue.Value) / ApplicationFlowControlLiquidModel.TargetApplicationRateLiquid.Value) * 100.0 * 1000));
                            _canMessageService.GeneralSetTrimPercentPrimary(1);
                            LastDevicesLiquidAdvancedModel.TrimUpDownType = E_TrimUpDownType.RateIncrement;
                        }
                    }
                }
                // Cleared after the work, whatever any of the sends returned.
                CurrentStatus.DoActions.CAN_GeneralSendPrimaryTargetApplicationRate.ClearActionNeeded();
            }
            if (CurrentStatus.DoActions.CAN_GeneralSendDryGateOpening.ActionNeeded)
            {
                _canMessageService.GeneralSetDryTargetGateLevel((uint)(CurrentStatus.DoActions.CAN_GeneralSendDryGateOpening.GetDataAndClearActionNeeded()), true);
            }
            if (CurrentStatus.DoActions.CAN_UpdateARGateMessaging.ActionNeeded)
            {
                try
                {
                    // Payload entries are boxed objects and must unbox to exactly float, int and
                    // byte, in that order. A mismatch throws InvalidCastException, which is caught
                    // and logged here after the payload was already consumed.
                    var argMessageList = (List<object>)(CurrentStatus.DoActions.CAN_UpdateARGateMessaging.GetDataAndClearActionNeeded());
                    _canMessageService.ARGateData((float)(argMessageList[0]), (int)(argMessageList[1]), (byte)(argMessageList[2]), true);
                }
                catch (Exception ex)
                {
                    var fileText = string.Format("{0} : Failed  : CAN_UpdateARGateMessaging [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                    _loggingService.SaveLogFile(fileText, string.Format("{0} : Exception : {1}.", fileText, ex.ToString()));
                }
            }
            if (CurrentStatus.DoActions.CAN_FlowControlSendNewPrimaryZCalAndTAD.ActionNeeded)
            {
                // This block and the four after it pass List<int> payload entries straight on,
                // casting the second entry to byte where the service method takes one. Each
                // payload is consumed whatever the send returns.
                var newCals = (List<int>)CurrentStatus.DoActions.CAN_FlowControlSendNewPrimaryZCalAndTAD.GetDataAndClearActionNeeded();
                _canMessageService.FlowUpdatePrimarySettings(newCals[0], (byte)newCals[1]);
            }
            if (CurrentStatus.DoActions.CAN_FlowControlSendNewPrimaryFlowPG.ActionNeeded)
            {
                var newCals = (List<int>)CurrentStatus.DoActions.CAN_FlowControlSendNewPrimaryFlowPG.GetDataAndClearActionNeeded();
                _canMessageService.FlowUpdatePrimarySettingsFlowPG(newCals[0], newCals[1]);
            }
            if (CurrentStatus.DoActions.CAN_FlowControlSendNewPrimaryFlowTAndPressTrans.ActionNeeded)
            {
                var newCals = (List<int>)CurrentStatus.DoActions.CAN_FlowControlSendNewPrimaryFlowTAndPressTrans.GetDataAndClearActionNeeded();
                _canMessageService.FlowUpdatePrimarySettingsFlowTAndPress(newCals[0], (byte)newCals[1]);
            }
            if (CurrentStatus.DoActions.CAN_FlowControlSendNewPrimaryPositionPG.ActionNeeded)
            {
                var newCals = (List<int>)CurrentStatus.DoActions.CAN_FlowControlSendNewPrimaryPositionPG.GetDataAndClearActionNeeded();
                _canMessageService.FlowUpdatePrimarySettingsPositionPG(newCals[0], newCals[1]);
            }
            if (CurrentStatus.DoActions.CAN_FlowControlSendNewPrimaryPositionT.ActionNeeded)
            {
                var newCals = (List<int>)CurrentStatus.DoActions.CAN_FlowControlSendNewPrimaryPositionT.GetDataAndClearActionNeeded();
                _canMessageService.FlowUpdatePrimarySettingsPositionT(newCals[0]);
            }
            if (CurrentStatus.DoActions.CAN_GeneralTrimUpDnPercent.ActionNeeded)
            {
                // The trim payload is consumed whether or not the send succeeds.
                _canMessageService.GeneralSetTrimPercentPrimary((int)(CurrentStatus.DoActions.CAN_GeneralTrimUpDnPercent.GetDataAndClearActionNeeded()));
            }
            if (CurrentStatus.DoActions.CAN_FlowControlSetSwathWidth.ActionNeeded)
            {
                _canMessageService.FlowControlSetSwathWidth((uint)(CurrentStatus.DoActions.CAN_FlowControlSetSwathWidth.GetDataAndClearActionNeeded()));
            }
            if (CurrentStatus.DoActions.CAN_FlowControlSetDryGPSSpeedsMaxGateLevels.ActionNeeded)
            {
                var newUVs = (List<object>)CurrentStatus.DoActions.CAN_FlowControlSetDryGPSSpeedsMaxGateLevels.GetDataAndClearActionNeeded();
                // Only a payload of exactly four entries is sent; any other count is dropped
                // silently. The first two values are multiplied by 1000, divided by 3600 and
                // multiplied by 100 before the uint cast, so 36.0 becomes 1000. The last two are
                // cast to E_FractionalsThirtySeconds.
                if (newUVs.Count == 4)
                {
                    _canMessageService.FlowControlSetDryGPSSpeedsMaxGateLevels((uint)(((double)newUVs[0] * 1000.0 / 60.0 / 60.0) * 100.0), (uint)(((double)newUVs[1] * 1000.0 / 60.0 / 60.0) * 100.0), (E_FractionalsThirtySeconds)(newUVs[2]), (E_FractionalsThirtySeconds)(newUVs[3]));
                }
            }
            if (CurrentStatus.DoActions.CAN_FlowControlSetDryGateTrim.ActionNeeded)
            {
                var targetGateLevel = (uint)(CurrentStatus.DoActions.CAN_FlowControlSetDryGateTrim.GetDataAndClearActionNeeded());
                _canMessageService.FlowControlSetSetDryGateTrim(targetGateLevel);
            }
            if (CurrentStatus.DoActions.CAN_FlowControlSetDryGateContingencyTimeouts.ActionNeeded)
            {
                // The dry-gate blocks that follow each read an ApplicationFlowControlDryGateModel
                // payload and consume it. Timeouts are scaled by 100 before the uint cast, so 2.5
                // becomes 250; the fourth argument is fixed at 0.
                var dgm = (ApplicationFlowControlDryGateModel)CurrentStatus.DoActions.CAN_FlowControlSetDryGateContingencyTimeouts.GetDataAndClearActionNeeded();
                _canMessageService.FlowControlSetSetDryGateContingencyTimeouts((uint)(dgm.GateOpenTimeout.Value * 100.0), (uint)(dgm.GateCloseTimeout.Value * 100.0), (uint)(dgm.GateOverCloseTimeout.Value * 100.0), 0, true);
            }
            if (CurrentStatus.DoActions.CAN_FlowControlSetDryGateOpenTimeDurationForBackup.ActionNeeded)
            {
                var dgm = (ApplicationFlowControlDryGateModel)CurrentStatus.DoActions.CAN_FlowControlSetDryGateOpenTimeDurationForBackup.GetDataAndClearActionNeeded();
                _canMessageService.FlowControlSetSetDryGateOpenTimeDurationForBackups((uint)(dgm.GateOpenTimeDurationForBackup.Value * 100.0), true);
            }
            if (CurrentStatus.DoActions.CAN_FlowControlSetDryGateOperationalAndTaskModes.ActionNeeded)
            {
                var dgm = (ApplicationFlowControlDryGateModel)CurrentStatus.DoActions.CAN_FlowControlSetDryGateOperationalAndTaskModes.GetDataAndClearActionNeeded();
                _canMessageService.FlowControlSetSetDryGateOperationalAndTaskModes(dgm.DryOPMode, dgm.DryGateControl);
            }
            if (CurrentStatus.DoActions.CAN_FlowControlSetDryGateSoftPositionAndEncoder.ActionNeeded)
            {
                var dgm = (ApplicationFlowControlDryGateModel)CurrentStatus.DoActions.CAN_FlowControlSetDryGateSoftPositionAndEncoder.GetDataAndClearActionNeeded();
                _canMessageService.FlowControlSetSetDryGateSoftPositionAndEncoder(dgm.SoftState, dgm.SoftCloseEncoderReading, dgm.FullyLatchedEncoderReading, true);
            }
            if (CurrentStatus.DoActions.CAN_FlowControlSetDryGateReverseEncoder.ActionNeeded)
            {
                var dgm = (ApplicationFlowControlDryGateModel)CurrentStatus.DoActions.CAN_FlowControlSetDryGateReverseEncoder.GetDataAndClearActionNeeded();
                _canMessageService.FlowControlSetSetDryGateReverseEncoder(dgm.ReverseEncoderReading, true);
            }
            if (CurrentStatus.DoActions.CAN_FlowControlSetDryCalState.ActionNeeded)
            {
                var dgm = (ApplicationFlowControlDryGateModel)CurrentStatus.DoActions.CAN_FlowControlSetDryCalState.GetDataAndClearActionNeeded();
                _canMessageService.FlowControlSetSetDryCalState(dgm.DryCalState, true);
            }
            if (CurrentStatus.DoActions.CAN_LegacyRequestIFVersion.ActionNeeded)
            {
                // The legacy version, turns-off, turns-on and goto blocks retry until their send
                // succeeds, keeping their payloads through GetDataOnly. The PDNT block after them
                // is one-shot.
                if (_canMessageService.LegacyIFRequestVersion())
                    CurrentStatus.DoActions.CAN_LegacyRequestIFVersion.ClearActionNeeded();
            }
            if (CurrentStatus.DoActions.CAN_LegacySendTurnsOff.ActionNeeded)
            {
                if (_canMessageService.LegacyIFSendTurnsOffMessage())
                    CurrentStatus.DoActions.CAN_LegacySendTurnsOff.ClearActionNeeded();
            }
            if (CurrentStatus.DoActions.CAN_LegacySendTurnsOn.ActionNeeded)
            {
                if (_canMessageService.LegacyIFSendTurnsOnMessage(CurrentStatus.DoActions.CAN_LegacySendTurnsOn.GetDataOnly()))
                    CurrentStatus.DoActions.CAN_LegacySendTurnsOn.ClearActionNeeded();
            }
            if (CurrentStatus.DoActions.CAN_LegacySendGotoAD.ActionNeeded)
            {
                if (_canMessageService.LegacyIFSendGotoADMessage(CurrentStatus.DoActions.CAN_LegacySendGotoAD.GetDataOnly()))
                    CurrentStatus.DoActions.CAN_LegacySendGotoAD.ClearActionNeeded();
            }
            if (CurrentStatus.DoActions.CAN_LegacySendPDNT.ActionNeeded)
            {
                _canMessageService.LegacyIFSendPDNTMessage(CurrentStatus.DoActions.CAN_LegacySendPDNT.GetDataAndClearActionNeeded());
            }
            //RECALIBRATESTART
            if (CurrentStatus.DoActions.CAN_TLElectricGateRequestStaticInfo.ActionNeeded)
            {
                // Cleared before the throttle check, so a request inside the 500 ms window is
                // dropped, not deferred. The request time is stored before the send.
                CurrentStatus.DoActions.CAN_TLElectricGateRequestStaticInfo.ClearActionNeeded();
                if ((DateTime.UtcNow + CurrentStatus.UTCOffset - CurrentStatus.TLElectricGateStatus.LastStaticInfoRequest).TotalMilliseconds > 500.0)
                {//not more often than 1/2 second
                    CurrentStatus.TLElectricGateStatus.LastStaticInfoRequest = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    _canMessageService.TLElectricGateRequestStaticInfo();
                }
            }
            if (CurrentStatus.DoActions.CAN_TLElectricGateRequestCanStats.ActionNeeded)
            {
                CurrentStatus.DoActions.CAN_TLElectricGateRequestCanStats.ClearActionNeeded();
                // Here the timestamp is stored after the send and the window is one second; a
                // dropped request is again not deferred.
                if ((DateTime.UtcNow + CurrentStatus.UTCOffset - CurrentStatus.TLElectricGateStatus.LastCanStatsRequest).TotalSeconds > 1.0)
                {//not more often than each second
                    _canMessageService.TLElectricGateRequestCanStats();
                    CurrentStatus.TLElectricGateStatus.LastCanStatsRequest = DateTime.UtcNow + CurrentStatus.UTCOffset;
                }
            }
            if (CurrentStatus.DoActions.CAN_TLElectricGateRequestEncoderAtIndex.ActionNeeded)
            {
                _canMessageService.TLElectricGateRequestEncoderAtIndex(CurrentStatus.DoActions.CAN_TLElectricGateRequestEncoderAtIndex.GetDataAndClearActionNeeded());
            }
            if (CurrentStatus.DoActions.CAN_TLElectricGateReset.ActionNeeded)
            {
                // Reset is one-shot. The log, clear, send, ResetValues and SentFirstReset all
                // happen on this one call, whatever TLElectricGateReset returns.
                _loggingService.SaveStatusLog("TLEG", "Commanded Reset");
                CurrentStatus.DoActions.CAN_TLElectricGateReset.ClearActionNeeded();
                _canMessageService.TLElectricGateReset();
                CurrentStatus.TLElectricGateStatus.ResetValues();
                CurrentStatus.TLElectricGateStatus.SentFirstReset = true;
            }
            if (CurrentStatus.DoActions.CAN_TLElectricGateSetManualJam.ActionNeeded)
            {
                // Retried on each call until TLEGSetManualUnJam returns true.
                if (_canMessageService.TLEGSetManualUnJam())
                    CurrentStatus.DoActions.CAN_TLElectricGateSetManualJam.ClearActionNeeded();
            }
            if (CurrentStatus.DoActions.CAN_TLElectricGateSetOpMode.ActionNeeded)
            {
                CurrentStatus.DoActions.CAN_TLElectricGateSetOpMode.ClearActionNeeded();
                var soIsLatched = false;
                var commandArm = CurrentStatus.TLElectricGateStatus.Arm;
                // In every branch soIsLatched ends up true exactly when TargetLatchedState is
                // Soft. The level-0 HardClosed case adds only one thing: it drops the arm command
                // during a latch or calibration disarm.
                if (CurrentStatus.TLElectricGateStatus.TargetGateLevel == 0)
                {
                    switch (CurrentStatus.TLElectricGateStatus.TargetLatchedState)
                    {
                        case E_GateClosedPosition.Soft:
                            soIsLatched = true;
                            break;
                        case E_GateClosedPosition.HardClosed:
                            soIsLatched = false;
                            if (CurrentStatus.TLElectricGateStatus.InLatchDisarm || CurrentStatus.TLElectricGateStatus.WaitingCalDisarm)// if we're doing a learn and we're at zero, go to full disarm, trigger doesn't need to be dropped because gate is closed
                            {
                                commandArm = false;
                            }
                            break;
                    }
                }
                else
                {
                    soIsLatched = CurrentStatus.TLElectricGateStatus.TargetLatchedState == E_GateClosedPosition.Soft;
                }
                // Because && binds tighter than ||, the arm argument is true when commandArm or
                // ManualCleanoutPastDelay is true. It is also true when a security switch is
                // required, not ignored, and both Security and SecurityArm are set. The trigger
                // argument has the same form with Trigger and SecurityTrigger. Example: commandArm
                // false, no cleanout delay and no required security switch give arm false.
                _canMessageService.TLEGSetOpMode(CurrentStatus.TLElectricGateStatus.OpMode, CurrentStatus.TLElectricGateStatus.TargetGateLevel, (int)DevicesElectricGateSetupModel.ManualOverrideHoldoffTime.Value, !(!commandArm && !CurrentStatus.TLElectricGateStatus.ManualCleanoutPastDelay) || DevicesElectricGateSetupModel.RequireSecuritySwitch == E_SecuritySwitchUsage.Required && !CurrentStatus.TLElectricGateStatus.IgnoreSecurity && CurrentStatus.TLElectricGateStatus.Security && CurrentStatus.TLElectricGateStatus.SecurityArm, false, !(!CurrentStatus.TLElectricGateStatus.Trigger && !CurrentStatus.TLElectricGateStatus.ManualCleanoutPastDelay) || DevicesElectricGateSetupModel.RequireSecuritySwitch == E_SecuritySwitchUsage.Required && !CurrentStatus.TLElectricGateStatus.IgnoreSecurity && CurrentStatus.TLElectricGateStatus.Security && CurrentStatus.TLElectricGateStatus.SecurityTrigger, soIsLatched, true);
            }
            //RECALIBRATESTOP
            if (CurrentStatus.DoActions.CAN_TLElectricGateSetCal.ActionNeeded)
            {
                var setList = ((List<object>)CurrentStatus.DoActions.CAN_TLElectricGateSetCal.GetDataAndClearActionNeeded());
                // Only a successful send records CalibrationSentTime; the payload is consumed
                // either way. The payload casts are not inside a try, so a wrongly typed entry
                // throws out of this method and skips every later block on this call.
                if (_canMessageService.TLEGSetCalibration((double)(setList[0]), (byte)(setList[1])))
                    CurrentStatus.TLElectricGateStatus.CalibrationSentTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
            }
            // The TLEG setting blocks that follow share this shape: a List<object> payload is
            // consumed, its entries are unboxed to the parameter types, and the matching sent-time
            // is stamped only on success.
            if (CurrentStatus.DoActions.CAN_TLElectricGateSetGPSSpeedsMaxGateLevels.ActionNeeded)
            {
                var setList = ((List<object>)CurrentStatus.DoActions.CAN_TLElectricGateSetGPSSpeedsMaxGateLevels.GetDataAndClearActionNeeded());
                if (_canMessageService.TLEGSetGPSSpeedsMaxGateLevels((double)(setList[0]), (double)(setList[1]), (byte)(setList[2]), (byte)(setList[3])))
                    CurrentStatus.TLElectricGateStatus.SetGPSSpeedsMaxGateLevelsSentTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
            }
            if (CurrentStatus.DoActions.CAN_TLElectricGateSetGateResSizeMaxLevelsTrim.ActionNeeded)
            {
                var setList = ((List<object>)CurrentStatus.DoActions.CAN_TLElectricGateSetGateResSizeMaxLevelsTrim.GetDataAndClearActionNeeded());
                if (_canMessageService.TLEGSetGateResSizeMaxLevelsTrim((uint)(setList[0]), (uint)(setList[1]), (uint)(setList[2]), (uint)(setList[3]), (byte)(setList[4]), (uint)(setList[5])))
                    CurrentStatus.TLElectricGateStatus.SetGateResSizeMaxLevelsTrimSentTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
            }
            if (CurrentStatus.DoActions.CAN_TLElectricGateSetManualJammedTorquesGateSpeed.ActionNeeded)
            {
                var setList = ((List<object>)CurrentStatus.DoActions.CAN_TLElectricGateSetManualJammedTorquesGateSpeed.GetDataAndClearActionNeeded());
                if (_canMessageService.TLEGSetManualJammedTorquesGateSpeed((byte)(setList[0]), (int)(setList[1]), (byte)(setList[2]), (byte)(setList[3]), (byte)(setList[4])))
                    CurrentStatus.TLElectricGateStatus.SetManualJammedTorqueGateSpeedSentTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
            }
            if (CurrentStatus.DoActions.CAN_TLElectricGateSetSoftLatchedPositions.ActionNeeded)
            {
                var setList = ((List<object>)CurrentStatus.DoActions.CAN_TLElectricGateSetSoftLatchedPositions.GetDataAndClearActionNeeded());
                // No sent-time is kept for soft and latched positions, and the result is not
                // checked.
                _canMessageService.TLEGSetSoftLatchedPositions((int)(setList[0]), (int)(setList[1]), true);
            }
            if (CurrentStatus.DoActions.CAN_TLElectricGateSetUnJamGateSettings.ActionNeeded)
            {
                var setList = ((List<object>)CurrentStatus.DoActions.CAN_TLElectricGateSetUnJamGateSettings.GetDataAndClearActionNeeded());
                if (_canMessageService.TLEGSetUnJamGateSettings((byte)(setList[0]), (uint)(setList[1]), (int)(setList[2])))
                    CurrentStatus.TLElectricGateStatus.SetUnJamGateSettingsSentTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
            }
            if (CurrentStatus.DoActions.CAN_TLElectricGateSetUpDnTrimToZero.ActionNeeded)
            {
                // The flag is cleared before the send; the sent-time is stamped only if the send
                // succeeds.
                CurrentStatus.DoActions.CAN_TLElectricGateSetUpDnTrimToZero.ClearActionNeeded();
                if (_canMessageService.TLEGSetUpDnTrimToZero())
                    CurrentStatus.TLElectricGateStatus.SetUpDnTrimSwitchCountToZeroSentTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
            }
            if (CurrentStatus.DoActions.CAN_TLElectricGateResetWarnings.ActionNeeded)
            {
                CurrentStatus.DoActions.CAN_TLElectricGateResetWarnings.ClearActionNeeded();
                if (_canMessageService.TLEGResetWarnings())
                    CurrentStatus.TLElectricGateStatus.SetResetTLEGWarningsSentTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
            }
            if (CurrentStatus.DoActions.CAN_FTLElectricGateActuateGateUp.ActionNeeded)
            {
                // The timing payload is scaled by 10 before the byte cast, so 1.5 becomes 15.
                var gateTiming = (double)(CurrentStatus.DoActions.CAN_FTLElectricGateActuateGateUp.GetDataAndClearActionNeeded());
                _canMessageService.TLEGCalPulseUp((byte)(gateTiming * 10.0));//send it, calibration messages are not sent with any regular frequency
            }
            if (CurrentStatus.DoActions.CAN_FTLElectricGateActuateGateDown.ActionNeeded)
            {
                var gateTiming = (double)(CurrentStatus.DoActions.CAN_FTLElectricGateActuateGateDown.GetDataAndClearActionNeeded());
                _canMessageService.TLEGCalPulseDown((byte)(gateTiming * 10.0));
            }
            //END RECALIBRATESTART
            if (CurrentStatus.DoActions.CAN_SetCOM1Device.ActionNeeded)
            {
                // The COM port, COM options and external CAN blocks wait for FalconuPStatus.HasKey
                // and keep their payloads through GetDataOnly. They clear only when the send
                // succeeds, so they retry on later calls.
                if (CurrentStatus.FalconuPStatus.HasKey)
                {
                    if (_canMessageService.FalconuPSetComPort((E_PortUsers)CurrentStatus.DoActions.CAN_SetCOM1Device.GetDataOnly(), E_COMPorts.COM1))
                    {
                        CurrentStatus.DoActions.CAN_SetCOM1Device.ClearActionNeeded();
                    }
                }
            }
            if (CurrentStatus.DoActions.CAN_SetCOM2Device.ActionNeeded)
            {
                if (CurrentStatus.FalconuPStatus.HasKey)
                {
                    if (_canMessageService.FalconuPSetComPort((E_PortUsers)CurrentStatus.DoActions.CAN_SetCOM2Device.GetDataOnly(), E_COMPorts.COM2))
                    {
                        CurrentStatus.DoActions.CAN_SetCOM2Device.ClearActionNeeded();
                    }
                }
            }
            if (CurrentStatus.DoActions.CAN_SetCOM3Device.ActionNeeded)
            {
                if (CurrentStatus.FalconuPStatus.HasKey)
                {
                    if (_canMessageService.FalconuPSetComPort((E_PortUsers)CurrentStatus.DoActions.CAN_SetCOM3Device.GetDataOnly(), E_COMPorts.COM3))
                    {
                        CurrentStatus.DoActions.CAN_SetCOM3Device.ClearActionNeeded();
                    }
                }
            }
            if (CurrentStatus.DoActions.CAN_SetCOMOptions.ActionNeeded)
            {
                if (CurrentStatus.FalconuPStatus.HasKey)
                {
                    // The options payload is a List<object> whose first two entries are cast to
                    // E_COM3_HopperMeter_Jumper and E_IO1_Direction.
                    var lagPassed = (List<object>)CurrentStatus.DoActions.CAN_SetCOMOptions.GetDataOnly();
                    if (_canMessageService.FalconuPSetComOptions((E_COM3_HopperMeter_Jumper)lagPassed[0], (E_IO1_Direction)lagPassed[1]))
                    {
                        CurrentStatus.DoActions.CAN_SetCOMOptions.ClearActionNeeded();
                    }
                }
            }
            if (CurrentStatus.DoActions.CAN_SetExtCANDevice.ActionNeeded)
            {
                if (CurrentStatus.FalconuPStatus.HasKey)
                {
                    if (_canMessageService.FalconuPSetExtCAN((E_FalconuPExtCANDataSourceForSetup)CurrentStatus.DoActions.CAN_SetExtCANDevice.GetDataOnly()))
                    {
                        CurrentStatus.DoActions.CAN_SetExtCANDevice.ClearActionNeeded();
                    }
                }
            }
            if (CurrentStatus.DoActions.CAN_RelayOutput.ActionNeeded)
            {
                // The payload is passed through unchanged as the last argument of
                // FalconuPSetRelayOutput. Every output starts as None and is set below to a test
                // state, a real state or the locked default.
                var writeCheckpoint = CurrentStatus.DoActions.CAN_RelayOutput.GetDataAndClearActionNeeded();
                var autoDispersalState = E_RelayOutputCircuitState.None;
                var smallRelayState = E_RelayOutputCircuitState.None;
                var IO1 = E_SimpleOutputCircuitState.None;
                var COM1 = E_SimpleOutputCircuitState.None;
                var COMIO1 = E_SimpleOutputCircuitState.None;
                var boomVal1State = E_RelayOutputCircuitState.None;
                var boomVal2State = E_RelayOutputCircuitState.None;
                var boomVal3State = E_RelayOutputCircuitState.None;
                var boomVal4State = E_RelayOutputCircuitState.None;
                var bNeedWrite = false;
                // Auto dispersal is available when unlocked or in TemporaryFentenorTestMode;
                // otherwise it is forced Deenergized.
                if (AdvancedUnlocksModel.AutoDispersalUnlocked() || CurrentStatus.TemporaryFentenorTestMode)
                {
                    if (CurrentStatus.FalconuPStatus.AutoDispersalTesting)
                    {
                        autoDispersalState = CurrentStatus.FalconuPStatus.AutoDispersalOutputTestState;
                    }
                    else
                    {
                        // Polygon-driven auto dispersal applies in three cases: IntelliFlow with
                        // boom auto dispersal and Normal or TimeMarked liquid flow; DryGate with
                        // gate auto dispersal and Normal flow; and DryGate with TimeMarked flow
                        // whatever its auto-dispersal setting. Other cases use
                        // AutoDispersalFlowingCondition as configured.
                        if ((ApplicationFlowControlModel.FlowMode == E_FlowMode.IntelliFlow && ApplicationBoomDispersalModel.AutoDispersal
                             && (ApplicationFlowControlLiquidModel.FlowTypeLiquid == E_FlowType.Normal || ApplicationFlowControlLiquidModel.FlowTypeLiquid == E_FlowType.TimeMarked))
                            || (ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate && ApplicationGateDispersalModel.AutoDispersal && ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.Normal)
                            || (ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate && ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.TimeMarked))
                        {
                            // Inside the polygon the relay takes the configured flowing condition;
                            // outside it takes the opposite. A flowing condition of Energized
                            // gives Energized inside and Deenergized outside; Deenergized gives
                            // the reverse; any other setting gives Deenergized in both places. The
                            // result is also stored as AutoDispersalOutputRealState.
                            if (CurrentStatus.Polygons.AutoDispersalInsidePoly)
                            {
                                CurrentStatus.FalconuPStatus.AutoDispersalOutputRealState = DevicesOutputModel.AutoDispersalFlowingCondition == E_RelayOutputCircuitState.Energized ? E_RelayOutputCircuitState.Energized : E_RelayOutputCircuitState.Deenergized;
                            }
                            else
                            {
                                CurrentStatus.FalconuPStatus.AutoDispersalOutputRealState = DevicesOutputModel.AutoDispersalFlowingCondition == E_RelayOutputCircuitState.Deenergized ? E_RelayOutputCircuitState.Energized : E_RelayOutputCircuitState.Deenergized;
                            }
                            autoDispersalState = CurrentStatus.FalconuPStatus.AutoDispersalOutputRealState;
                        }
                        else
                        {
                            autoDispersalState = DevicesOutputModel.AutoDispersalFlowingCondition;
                        }
                    }
                }
                else
                {
                    autoDispersalState = E_RelayOutputCircuitState.Deenergized;
                }
                // Small relay, IO output 1, COM output 1 and COM IO1 all follow one rule. When
                // unlocked by their own flag, FalconPro or test mode, they use the test state
                // while testing and the real state otherwise. When locked they are forced
                // Deenergized or Off.
                if (AdvancedUnlocksModel.SmallRelay || AdvancedUnlocksModel.FalconPro || CurrentStatus.TemporaryFentenorTestMode)
                {
                    if (CurrentStatus.FalconuPStatus.SmallRelayTesting)
                    {
                        smallRelayState = CurrentStatus.FalconuPStatus.SmallRelayOutputTestState;
                    }
                    else
                    {
                        smallRelayState = CurrentStatus.FalconuPStatus.SmallRelayOutputRealState;
                    }
                }
                else
                {
                    smallRelayState = E_RelayOutputCircuitState.Deenergized;
                }
                if (AdvancedUnlocksModel.IOOutput1 || AdvancedUnlocksModel.FalconPro || CurrentStatus.TemporaryFentenorTestMode)
                {
                    if (CurrentStatus.FalconuPStatus.IOOutput1Testing)
                    {
                        IO1 = CurrentStatus.FalconuPStatus.IOOutput1TestState;
                    }
                    else
                    {
                        IO1 = CurrentStatus.FalconuPStatus.IOOutput1RealState;
                    }
                }
                else
                {
                    IO1 = E_SimpleOutputCircuitState.Off;
                }
                if (AdvancedUnlocksModel.COMOutput1 || AdvancedUnlocksModel.FalconPro || CurrentStatus.TemporaryFentenorTestMode)
                {
                    if (CurrentStatus.FalconuPStatus.COMOutput1Testing)
                    {
                        COM1 = CurrentStatus.FalconuPStatus.COMOutput1TestState;
                    }
                    else
                    {
                        COM1 = CurrentStatus.FalconuPStatus.COMOutput1RealState;
                    }
                }
                else
                {
                    COM1 = E_SimpleOutputCircuitState.Off;
                }
                if (AdvancedUnlocksModel.COMIO1Out || AdvancedUnlocksModel.FalconPro || CurrentStatus.TemporaryFentenorTestMode)
                {
                    if (CurrentStatus.FalconuPStatus.COMIO1OutTesting)
                    {
                        COMIO1 = CurrentStatus.FalconuPStatus.COMIO1OutTestState;
                    }
                    else
                    {
                        COMIO1 = CurrentStatus.FalconuPStatus.COMIO1OutRealState;
                    }
                }
                else
                {
                    COMIO1 = E_SimpleOutputCircuitState.Off;
                }
                // Boom valves stay locked unless PartialBoomControl or FalconPro is set;
                // TemporaryFentenorTestMode does not unlock them.
                if (!AdvancedUnlocksModel.PartialBoomControl && !AdvancedUnlocksModel.FalconPro)
                {
                    boomVal1State = E_RelayOutputCircuitState.Deenergized;
                    boomVal2State = E_RelayOutputCircuitState.Deenergized;
                    boomVal3State = E_RelayOutputCircuitState.Deenergized;
                    boomVal4State = E_RelayOutputCircuitState.Deenergized;
                }
                else
                {
                    if (CurrentStatus.FalconuPStatus.BoomValveActuateTesting)
                    {
                        boomVal1State = CurrentStatus.FalconuPStatus.BoomValve1ActuateTestState;
                        boomVal2State = CurrentStatus.FalconuPStatus.BoomValve2ActuateTestState;
                        boomVal3State = CurrentStatus.FalconuPStatus.BoomValve3ActuateTestState;
                        boomVal4State = CurrentStatus.FalconuPStatus.BoomValve4ActuateTestState;
                    }
                    else
                    {
                        // Outside testing, all four valves take one state: Energized when the
                        // active boom circuit setting is AllBoomsMustBeConnected, and Deenergized
                        // for any other setting.
                        boomVal1State = (DevicesBoomsModel.ActiveBoomCircuitSetting() == E_FalconBoomValveCircuitSetting.AllBoomsMustBeConnected) ? E_RelayOutputCircuitState.Energized : E_RelayOutputCircuitState.Deenergized;
                        boomVal2State = (DevicesBoomsModel.ActiveBoomCircuitSetting() == E_FalconBoomValveCircuitSetting.AllBoomsMustBeConnected) ? E_RelayOutputCircuitState.Energized : E_RelayOutputCircuitState.Deenergized;
                        boomVal3State = (DevicesBoomsModel.ActiveBoomCircuitSetting() == E_FalconBoomValveCircuitSetting.AllBoomsMustBeConnected) ? E_RelayOutputCircuitState.Energized : E_RelayOutputCircuitState.Deenergized;
                        boomVal4State = (DevicesBoomsModel.ActiveBoomCircuitSetting() == E_FalconBoomValveCircuitSetting.AllBoomsMustBeConnected) ? E_RelayOutputCircuitState.Energized : E_RelayOutputCircuitState.Deenergized;
                    }
                }
                // A write is needed only when at least one computed state differs from the state
                // last reported back, so repeated requests with no change send nothing.
                bNeedWrite = (autoDispersalState != CurrentStatus.FalconuPStatus.AutoDispersalOutputReportedState ||
                              smallRelayState != CurrentStatus.FalconuPStatus.SmallRelayOutputReportedState ||
                              IO1 != CurrentStatus.FalconuPStatus.IOOutput1ReportedState ||
                              COM1 != CurrentStatus.FalconuPStatus.COMOutput1ReportedState ||
                              COMIO1 != CurrentStatus.FalconuPStatus.COMIO1OutReportedState ||
                              boomVal1State != CurrentStatus.FalconuPStatus.BoomValve1ActuateReportedState ||
                              boomVal2State != CurrentStatus.FalconuPStatus.BoomValve2ActuateReportedState ||
                              boomVal3State != CurrentStatus.FalconuPStatus.BoomValve3ActuateReportedState ||
                              boomVal4State != CurrentStatus.FalconuPStatus.BoomValve4ActuateReportedState);
                // COMIO1 is passed after the four boom valve states, not beside the other simple
                // outputs.
                if (bNeedWrite)
                    _canMessageService.FalconuPSetRelayOutput(autoDispersalState, smallRelayState, IO1, COM1, boomVal1State, boomVal2State, boomVal3State, boomVal4State, COMIO1, writeCheckpoint);
                // The output view is flagged for refresh whether or not a write was sent.
                CurrentStatus.ViewsNeedsUpdate.DevicesOutput.SetViewNeedsUpdate();
            }
            //FLOWEND

            SaveAgLaserDoAction();
            // These Save...DoAction calls, from the one just above onward, run on every call
            // whatever flags are raised. They come after all the blocks above and before those
            // below.
            SaveTranslandFireIIDoAction();
            SaveAIMMSDataDoAction();
            SaveAppliedRateDoAction();
            SaveBoomSectionDoAction();
            SaveControlTypeDoAction();
            SaveCPUTempDoAction();
            SaveDryGateSettingDoAction();
            SaveFalconBoomSwitchDoAction();
            SaveFlowSettingDoAction();
            SaveLiquidBoomPressureDoAction();
            SaveMicronairDoAction();
            SaveSingleValueDataDoAction();
            SaveSwathingDoAction();
            SaveSwathOffsetDoAction();
            SaveSwathSettingDoAction();
            SaveSystemSettingsDoAction();
            SaveTargetRateDoAction();
            SaveActivePolyDoAction();
            SaveProductDoAction();

            if (CurrentStatus.DoActions.CAN_LogCAN.ActionNeeded)
            {
                // The boolean payload is kept until LogCANSniffer succeeds.
                if (_canMessageService.LogCANSniffer((bool)(CurrentStatus.DoActions.CAN_LogCAN.GetDataOnly())))
                    CurrentStatus.DoActions.CAN_LogCAN.ClearActionNeeded();
            }
            if (CurrentStatus.DoActions.CAN_SendDecodeRaw.ActionNeeded)
            {
                if (_canMessageService.RawDecode())
                    CurrentStatus.DoActions.CAN_SendDecodeRaw.ClearActionNeeded();
            }
            if (CurrentStatus.DoActions.CAN_FlowControlSendNewCalibrationValue.ActionNeeded)
            {
                var NewCal = (int)(CurrentStatus.DoActions.CAN_FlowControlSendNewCalibrationValue.GetDataAndClearActionNeeded());
                // Only editor indices 0 through 19 are sent, along with the Position at that
                // index. Any other index drops the value, though the view still refreshes.
                if (CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CalibrationEncoderInEdit >= 0 && CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CalibrationEncoderInEdit <= 19)
                {
                    _canMessageService.FlowUpdateCalibrationEncoder(CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CalibrationEncoderInEdit, CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.Position[CurrentStatus.IntelliFlowStatus.GateCalibrationInfo.CalibrationEncoderInEdit], NewCal);
                }
                CurrentStatus.ViewsNeedsUpdate.DevicesInitialGateSetup.SetViewNeedsUpdate();
            }
            if (CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.ActionNeeded)
            {
                var NewGCC = (GateCalibrationUpdateInfo)(CurrentStatus.DoActions.CAN_FlowControlSendNewGateCalCoefficient.GetDataAndClearActionNeeded());
                // The GateCalibrationUpdateInfo payload supplies the index and both coefficient
                // values; it is consumed whatever the send returns.
                _canMessageService.FlowUpdateCalCoefficients(NewGCC.Index, NewGCC.val1, NewGCC.val2);
                CurrentStatus.ViewsNeedsUpdate.DevicesInitialGateSetup.SetViewNeedsUpdate();
            }
            if (CurrentStatus.DoActions.CAN_FlowControlSendNewGateSetting.ActionNeeded)
            {
                // The gate-setting blocks choose the FlowUpdateGateSettings overload by payload
                // element type: five bytes, two ints, two uints or five doubles. Each payload is
                // consumed, and the initial gate setup view refreshes whatever the send returns.
                var NewGS = (List<byte>)(CurrentStatus.DoActions.CAN_FlowControlSendNewGateSetting.GetDataAndClearActionNeeded());
                _canMessageService.FlowUpdateGateSettings(NewGS[0], NewGS[1], NewGS[2], NewGS[3], NewGS[4]);
                CurrentStatus.ViewsNeedsUpdate.DevicesInitialGateSetup.SetViewNeedsUpdate();
            }
            if (CurrentStatus.DoActions.CAN_FlowControlSendNewGateSoftLatched.ActionNeeded)
            {
                var NewGS = (List<int>)(CurrentStatus.DoActions.CAN_FlowControlSendNewGateSoftLatched.GetDataAndClearActionNeeded());
                _canMessageService.FlowUpdateGateSettings(NewGS[0], NewGS[1]);
                CurrentStatus.ViewsNeedsUpdate.DevicesInitialGateSetup.SetViewNeedsUpdate();
            }
            if (CurrentStatus.DoActions.CAN_FlowControlSendNewGateOpLimits.ActionNeeded)
            {
                var NewGS = (List<uint>)(CurrentStatus.DoActions.CAN_FlowControlSendNewGateOpLimits.GetDataAndClearActionNeeded());
                _canMessageService.FlowUpdateGateSettings(NewGS[0], NewGS[1]);
                CurrentStatus.ViewsNeedsUpdate.DevicesInitialGateSetup.SetViewNeedsUpdate();
            }
            if (CurrentStatus.DoActions.CAN_FlowControlSendNewGateMaxPhysical.ActionNeeded)
            {
                var NewGS = (uint)(CurrentStatus.DoActions.CAN_FlowControlSendNewGateMaxPhysical.GetDataAndClearActionNeeded());
                _canMessageService.FlowUpdateGateSettingsMaxPhysical(NewGS);
                CurrentStatus.ViewsNeedsUpdate.DevicesInitialGateSetup.SetViewNeedsUpdate();
            }
            if (CurrentStatus.DoActions.CAN_FlowControlSendNewGateTimeouts.ActionNeeded)
            {
                var NewGS = (List<double>)(CurrentStatus.DoActions.CAN_FlowControlSendNewGateTimeouts.GetDataAndClearActionNeeded());
                _canMessageService.FlowUpdateGateSettings(NewGS[0], NewGS[1], NewGS[2], NewGS[3], NewGS[4]);
                CurrentStatus.ViewsNeedsUpdate.DevicesInitialGateSetup.SetViewNeedsUpdate();
            }
            if (CurrentStatus.DoActions.CAN_FlowControlActuateGateUp.ActionNeeded)
            {
                // Pulse up and down keep their amount through GetDataOnly and retry until the
                // pulse send succeeds.
                var raiseIt = (double)(CurrentStatus.DoActions.CAN_FlowControlActuateGateUp.GetDataOnly());
                if (_canMessageService.FlowControlPulseUp(raiseIt))
                    CurrentStatus.DoActions.CAN_FlowControlActuateGateUp.ClearActionNeeded();
            }
            if (CurrentStatus.DoActions.CAN_FlowControlActuateGateDown.ActionNeeded)
            {
                var lowerIt = (double)(CurrentStatus.DoActions.CAN_FlowControlActuateGateDown.GetDataOnly());
                if (_canMessageService.FlowControlPulseDown(lowerIt))
                    CurrentStatus.DoActions.CAN_FlowControlActuateGateDown.ClearActionNeeded();
            }
            if (CurrentStatus.DoActions.ZoomIn.ActionNeeded)
            {
                // Zoom and mark requests are one-shot UI events with no CAN traffic.
                CurrentStatus.DoActions.ZoomIn.ClearActionNeeded();
                _eventAggregator.GetEvent<ZoomInEvent>().Publish();
            }
            if (CurrentStatus.DoActions.ZoomOut.ActionNeeded)
            {
                CurrentStatus.DoActions.ZoomOut.ClearActionNeeded();
                _eventAggregator.GetEvent<ZoomOutEvent>().Publish();
            }
            if (CurrentStatus.DoActions.Mark.ActionNeeded)
            {
                CurrentStatus.DoActions.Mark.ClearActionNeeded();
                _eventAggregator.GetEvent<DropPinEvent>().Publish();
            }
        }
    }
}
