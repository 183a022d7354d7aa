/*
 * Handles incoming GIU, IMU flash and tracking messages for the main control service and turns
 * them into status changes, queued CAN actions and error states. Receive handlers mostly build a
 * new status object and pass it to a StatusChanges entry instead of writing CurrentStatus
 * directly. Command steps are either queued through DoActions or sent at once through the CAN
 * message service. InitStateMachine moves each GPS receiver through reset, setup and query steps,
 * at most one step per call. CalculateGPSErrors and CalculateADSBWarnings2 recompute error and
 * contact warning states from the latest tracking data. All of these read and write the shared
 * CurrentStatus, and timestamps are taken as UTC plus CurrentStatus.UTCOffset.
 */
using Unity;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Repository;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;

namespace Fentenor.Plugin.Infrastructure.Services
{
    /// <summary>
    /// Main Control Service manages the behavior and interaction with the primary control of the system.
    /// </summary>
    public partial class MainControlService : IMainControlService
    {
        /// <summary>
        /// Advances the flash B write by one word per call. The pointer is incremented first, so a
        /// pointer left at -1 writes word 0 next. For example, on an Elvonor sensor a pointer of
        /// 228 becomes 229 and word 229 is written. The next call makes it 230, resets it to -1 and
        /// sends the erase/program command instead of a write.
        /// </summary>
        private void ReceiveAIMMSIRSWriteFlashBWord()
        {
            CurrentStatus.AIMMSIRSStatus.MemorySectionBWritePointer++;
            // Stamped on every call, including the call that switches to erase/program.
            CurrentStatus.AIMMSIRSStatus.MemorySectionBWriteRequestStart = DateTime.UtcNow + CurrentStatus.UTCOffset;

            if (CurrentStatus.AIMMSIRSStatus.SensorType == E_IMUSensorType.Elvonor)
            {
                // Elvonor sensors take words 0 to 229, which is 230 writes; once the pointer
                // passes the last word, the erase/program step starts instead of another write.
                if (CurrentStatus.AIMMSIRSStatus.MemorySectionBWritePointer <= 229)
                {
                    // The pointer is at most 229 here, so the byte cast keeps the full word index.
                    _canMessageService.ElvonorWriteIRSFlashBMemory(
                        (byte)CurrentStatus.AIMMSIRSStatus.MemorySectionBWritePointer,
                        CurrentStatus.AIMMSIRSStatus.SensorType,
                        CurrentStatus.UpdatingAIMMSIRSStatus);
                }
                else if (CurrentStatus.AIMMSIRSStatus.MemorySectionBWritePointer > 229)
                {
                    // Reset to -1 before erase/program so that a later call starts again at word 0
                    // after its increment.
                    CurrentStatus.AIMMSIRSStatus.MemorySectionBWritePointer = -1;
                    _canMessageService.ElvonorEraseProgramIRSFlashMemory();
                }
            }
            else
            {
                // Other sensor types take words 0 to 167, which is 168 writes, before the same
                // erase/program step.
                if (CurrentStatus.AIMMSIRSStatus.MemorySectionBWritePointer <= 167)
                {
                    _canMessageService.ElvonorWriteIRSFlashBMemory(
                        (byte)CurrentStatus.AIMMSIRSStatus.MemorySectionBWritePointer,
                        CurrentStatus.AIMMSIRSStatus.SensorType,
                        CurrentStatus.UpdatingAIMMSIRSStatus);
                }
                else if (CurrentStatus.AIMMSIRSStatus.MemorySectionBWritePointer > 167)
                {
                    CurrentStatus.AIMMSIRSStatus.MemorySectionBWritePointer = -1;
                    _canMessageService.ElvonorEraseProgramIRSFlashMemory();
                }
            }
        }

        /// <summary>
        /// Finishes a flash programming cycle. The write pointer and both section-received flags
        /// are cleared so the next cycle starts from nothing, then CAN is marked enabled. If no
        /// display heartbeat is seen, the enable command is sent at once. While the display is
        /// heartbeating, it is sent only if the display firmware compares greater than the first
        /// entry of VersionData.DisplayFirmware.VersionInfoList; otherwise no enable command goes
        /// out.
        /// </summary>
        private void ReceiveAIMMSIRSProgramCompleteAck()
        {
            CurrentStatus.AIMMSIRSStatus.MemorySectionBWritePointer = -1;
            CurrentStatus.AIMMSIRSStatus.MemorySectionAReceived = false;
            CurrentStatus.AIMMSIRSStatus.MemorySectionBReceived = false;
            CurrentStatus.CAN_Enabled = true;
            if (CurrentStatus.FalconDisplayStatus.HeartBeating)
            {
                if (CurrentStatus.FalconDisplayStatus.FirmwareVersionInfo.Compare(VersionData.DisplayFirmware.VersionInfoList[0]) > 0)
                {
                    _canMessageService.CAN_Enable(CurrentStatus.CAN_Enabled);
                }
            }
            else
            {
                _canMessageService.CAN_Enable(CurrentStatus.CAN_Enabled);
            }
        }

        /// <summary>
        /// Looks up the angle in degrees of the given orientation about one axis; every result is
        /// 0, 90, 180 or 270. The three nested switches are independent tables, so one orientation
        /// can have different angles per axis. BL90degrees gives roll 90, pitch 0 and yaw 90, and
        /// UpperSideUprightH gives roll 270, pitch 90 and yaw 0. _Unknown_ and _Final give 0 on
        /// each axis. Any orientation or axis not listed falls through to the final return of 0.
        /// </summary>
        public int GetOrientationFromEnum(E_FalconOrientation Falcon, E_OrientationAxis Axis)
        {
            switch (Axis)
            {
                case E_OrientationAxis.Roll:
                    switch (Falcon)
                    {
                        case E_FalconOrientation._Unknown_:
                        case E_FalconOrientation._Final:
                        case E_FalconOrientation.BL270degreesH:
                        case E_FalconOrientation.BR270degreesH:
                        case E_FalconOrientation.BR180degreesH:
                        case E_FalconOrientation.LowerSideUprightH:
                        case E_FalconOrientation.BottomLeftUprightH:
                        case E_FalconOrientation.BottomLeftUpsideDownH:
                        case E_FalconOrientation.BottomRightUpsideDownH:
                        case E_FalconOrientation.BL0degreesH:
                            return 0;
                        case E_FalconOrientation.BL0degrees:
                        case E_FalconOrientation.BL90degrees:
                        case E_FalconOrientation.BL180degrees:
                        case E_FalconOrientation.BL270degrees:
                        case E_FalconOrientation.LowerFrontUprightH:
                        case E_FalconOrientation.LowerFrontUpsideDownH:
                            return 90;
                        case E_FalconOrientation.UpperFrontUpsideDownH:
                        case E_FalconOrientation.UpperSideUpsideDownH:
                        case E_FalconOrientation.BL180degreesH:
                        case E_FalconOrientation.LowerSideUpsideDownH:
                        case E_FalconOrientation.BR0degreesH:
                            return 180;
                        case E_FalconOrientation.BR0degrees:
                        case E_FalconOrientation.BR90degrees:
                        case E_FalconOrientation.BR180degrees:
                        case E_FalconOrientation.BR270degrees:
                        case E_FalconOrientation.UpperSideUprightH:
                            return 270;
                    }
                    break;
                case E_OrientationAxis.Pitch:
                    switch (Falcon)
                    {
                        case E_FalconOrientation._Unknown_:
                        case E_FalconOrientation._Final:
                        case E_FalconOrientation.BL0degrees:
                        case E_FalconOrientation.BL90degrees:
                        case E_FalconOrientation.BL180degrees:
                        case E_FalconOrientation.BL270degrees:
                        case E_FalconOrientation.UpperFrontUpsideDownH:
                        case E_FalconOrientation.BL270degreesH:
                        case E_FalconOrientation.BL180degreesH:
                        case E_FalconOrientation.BR180degreesH:
                        case E_FalconOrientation.BR0degrees:
                        case E_FalconOrientation.BR90degrees:
                        case E_FalconOrientation.BR180degrees:
                        case E_FalconOrientation.BR270degrees:
                        case E_FalconOrientation.BottomLeftUprightH:
                        case E_FalconOrientation.BL0degreesH:
                        case E_FalconOrientation.BR0degreesH:
                            return 0;
                        case E_FalconOrientation.LowerFrontUprightH:
                        case E_FalconOrientation.UpperSideUpsideDownH:
                        case E_FalconOrientation.LowerSideUprightH:
                        case E_FalconOrientation.UpperSideUprightH:
                            return 90;
                        case E_FalconOrientation.BottomLeftUpsideDownH:
                            return 180;
                        case E_FalconOrientation.BR270degreesH:
                        case E_FalconOrientation.LowerSideUpsideDownH:
                        case E_FalconOrientation.BottomRightUpsideDownH:
                        case E_FalconOrientation.LowerFrontUpsideDownH:
                            return 270;
                    }
                    break;
                case E_OrientationAxis.Yaw:
                    switch (Falcon)
                    {
                        case E_FalconOrientation._Unknown_:
                        case E_FalconOrientation._Final:
                        case E_FalconOrientation.BL0degrees:
                        case E_FalconOrientation.LowerFrontUprightH:
                        case E_FalconOrientation.UpperSideUpsideDownH:
                        case E_FalconOrientation.BL180degreesH:
                        case E_FalconOrientation.LowerSideUpsideDownH:
                        case E_FalconOrientation.BR0degrees:
                        case E_FalconOrientation.LowerSideUprightH:
                        case E_FalconOrientation.BottomLeftUprightH:
                        case E_FalconOrientation.BottomLeftUpsideDownH:
                        case E_FalconOrientation.BottomRightUpsideDownH:
                        case E_FalconOrientation.UpperSideUprightH:
                        case E_FalconOrientation.LowerFrontUpsideDownH:
                            return 0;
                        case E_FalconOrientation.BL90degrees:
                        case E_FalconOrientation.UpperFrontUpsideDownH:
                        case E_FalconOrientation.BR90degrees:
                        case E_FalconOrientation.BL0degreesH:
                            return 90;
                        case E_FalconOrientation.BL180degrees:
                        case E_FalconOrientation.BR180degreesH:
                        case E_FalconOrientation.BR180degrees:
                            return 180;
                        case E_FalconOrientation.BL270degrees:
                        case E_FalconOrientation.BL270degreesH:
                        case E_FalconOrientation.BR270degreesH:
                        case E_FalconOrientation.BR270degrees:
                        case E_FalconOrientation.BR0degreesH:
                            return 270;
                    }
                    break;
            }
            return 0;
        }

        /// <summary>
        /// This is the binary status reply from the GIU Module
        /// </summary>
        /// <param name="C"></param>
        private void ReceiveGIUStatus(byte[] C)
        {
            // A 3-byte payload carries only the status word, in little-endian order, so {0x01,
            // 0x02, 0x03} gives 0x030201. The extended CAN fields keep their defaults in this
            // case. Payloads of any other length than 3 or 5 are ignored and raise no status
            // change.
            if (C.Length == 3)
            {
                GIUStatus giuStatus = new GIUStatus
                {
                    HeartBeating = true,
                    LastHeartbeat = DateTime.UtcNow + CurrentStatus.UTCOffset,
                    ReceivedStatus = true,
                    //extract just the 3-byte status words
                    Status = (C[2] << 16) + (C[1] << 8) + (C[0]),
                    ExtendedCANFrame = false
                };
                // update change status value so GPS1/2 Status can be updated
                CurrentStatus.StatusChanges.GIUStatus.SetStatusChange(giuStatus);
            }
            else if (C.Length == 5)
            {
                // The 5-byte form keeps only the low 10 bits as Status: all of C[0] and bits 0-1
                // of C[1]. ExtendedCANStatus puts bits 6-7 of C[2] at bits 0-1 and C[3] above
                // them. For example, C[2]=0xC0 and C[3]=0x05 give 3 + 20 = 23, with bus-off, TX
                // error, RX error and TX warn set. C[4] is taken as a plain count.
                GIUStatus giuStatus = new GIUStatus
                {
                    HeartBeating = true,
                    LastHeartbeat = DateTime.UtcNow + CurrentStatus.UTCOffset,
                    ReceivedStatus = true,
                    //extract just the 3-byte status words - starting in bit 10
                    Status = ((C[2] << 16) + (C[1] << 8) + (C[0])) & 0b0011_1111_1111,
                    // extract the extended information
                    ExtendedCANStatus = ((C[2] & 0b1100_0000) >> 6) + (C[3] << 2),
                    ExtendedCANFrame = true,
                    ExtendedCANBusOff = (C[2] & 0b0100_0000) > 0,
                    ExtendedCANTXError = (C[2] & 0b1000_0000) > 0,
                    ExtendedCANRXError = (C[3] & 0b0000_0001) > 0,
                    ExtendedCANRXWarn = (C[3] & 0b0000_0010) > 0,
                    ExtendedCANTXWarn = (C[3] & 0b0000_0100) > 0,
                    ExtendedCANRXBufOverrun = (C[3] & 0b0000_1000) > 0,
                    ExtendedCANTXBufOverflow = (C[3] & 0b0001_0000) > 0,
                    ExtendedCANRXBufOverflow = (C[3] & 0b0010_0000) > 0,
                    ExtendedCANErrorStatusChange = (C[3] & 0b0100_0000) > 0,
                    ExtendedCANReInitsCount = C[4],
                };
                // update change status value so GPS1/2 Status can be updated
                CurrentStatus.StatusChanges.GIUStatus.SetStatusChange(giuStatus);
            }

        }

        /// <summary>
        /// Runs one step of two independent GPS initialization state machines, GPS1 first and then
        /// GPS2. Each is read from GIUStatus and written back through its own StatusChanges entry
        /// rather than set directly. Action states queue a CAN command and move to the matching
        /// sent state. Sent and waiting states return without change, so each machine stays there
        /// until its state is set to the next received value. Each query step first calls Wait1, so
        /// one call can block for about a second per receiver at such a step.
        /// </summary>
        private void InitStateMachine()
        {
            switch (CurrentStatus.GIUStatus.GPS1NeedsInit)
            {
                case E_GPSInitializationState.NeedsInit:
                case E_GPSInitializationState.Restart:
                    // The start time is recorded here so that ResetSent can measure its 3000 ms
                    // wait from it.
                    CurrentStatus.GIUStatus.GPS1NeedInitStart = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    CurrentStatus.StatusChanges.GIUGPS1Init.SetStatusChange((int)E_GPSInitializationState.ResetSent);
                    break;
                case E_GPSInitializationState.ResetSent:
                    // After more than 3 seconds in ResetSent the state moves to
                    // WaitingForResetAck; before that, each call leaves it unchanged.
                    if ((DateTime.UtcNow + CurrentStatus.UTCOffset - CurrentStatus.GIUStatus.GPS1NeedInitStart).TotalMilliseconds > 3000)
                    {
                        CurrentStatus.StatusChanges.GIUGPS1Init.SetStatusChange((int)E_GPSInitializationState.WaitingForResetAck);
                    }
                    break;
                case E_GPSInitializationState.WaitingForResetAck:
                    break;
                case E_GPSInitializationState.ResetReceived:
                    // GPSInitializationString is a single field shared by both receivers'
                    // machines, so a step of either machine clears whatever text the other had
                    // gathered.
                    CurrentStatus.GPSInitializationString = "";
                    CurrentStatus.DoActions.CAN_GPSInitialSetupCommand.SetActionNeeded();
                    CurrentStatus.StatusChanges.GIUGPS1Init.SetStatusChange((int)E_GPSInitializationState.SetupSent);
                    break;
                case E_GPSInitializationState.SetupSent:
                    break;
                case E_GPSInitializationState.SetupReceived:
                    CurrentStatus.GPSInitializationString = "";
                    Wait1();
                    CurrentStatus.DoActions.CAN_GPSCommand.SetActionNeeded(0x32); // request for ublox version
                    CurrentStatus.StatusChanges.GIUGPS1Init.SetStatusChange((int)E_GPSInitializationState.VerRequestSent);
                    break;
                case E_GPSInitializationState.VerRequestSent:
                    break;
                case E_GPSInitializationState.VerReceived:
                    Wait1();
                    CurrentStatus.DoActions.CAN_GPSCommand.SetActionNeeded(0x31); // request for NAV5 status
                    CurrentStatus.StatusChanges.GIUGPS1Init.SetStatusChange((int)E_GPSInitializationState.Nav5RequestSent);
                    break;
                case E_GPSInitializationState.Nav5RequestSent:
                    break;
                case E_GPSInitializationState.Nav5Received:
                    CurrentStatus.GPSInitializationString = "";
                    Wait1();
                    CurrentStatus.DoActions.CAN_GPSCommand.SetActionNeeded(0x31); // request for NAV5 status
                    CurrentStatus.StatusChanges.GIUGPS1Init.SetStatusChange((int)E_GPSInitializationState.SentNav5RequestCheck);
                    break;
                case E_GPSInitializationState.SentNav5RequestCheck:
                    break;
                case E_GPSInitializationState.Nav5RequestChecked:
                    Wait1();
                    CurrentStatus.DoActions.CAN_GPSCommand.SetActionNeeded(0x31); // request for NAV5 status
                    CurrentStatus.StatusChanges.GIUGPS1Init.SetStatusChange((int)E_GPSInitializationState.SentNav5RequestCheck2);
                    break;
                case E_GPSInitializationState.SentNav5RequestCheck2:
                    break;
                case E_GPSInitializationState.Nav5RequestChecked2:
                    Wait1();
                    // This step ends the sequence. Moving back to NeedsInit means the next call
                    // records a new start time and begins again from ResetSent.
                    CurrentStatus.DoActions.CAN_GPSCommand.SetActionNeeded(0x38);
                    CurrentStatus.StatusChanges.GIUGPS1Init.SetStatusChange((int)E_GPSInitializationState.NeedsInit);
                    break;
            }
            // The second receiver's machine, with its own state and start time; it queues through
            // the same DoActions entries as GPS1.
            switch (CurrentStatus.GIUStatus.GPS2NeedsInit)
            {
                case E_GPSInitializationState.NeedsInit:
                case E_GPSInitializationState.Restart:
                    CurrentStatus.GIUStatus.GPS2NeedInitStart = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    CurrentStatus.StatusChanges.GIUGPS2Init.SetStatusChange((int)E_GPSInitializationState.ResetSent);
                    break;
                case E_GPSInitializationState.ResetSent:
                    if ((DateTime.UtcNow + CurrentStatus.UTCOffset - CurrentStatus.GIUStatus.GPS2NeedInitStart).TotalMilliseconds > 3000)
                    {
                        CurrentStatus.StatusChanges.GIUGPS2Init.SetStatusChange((int)E_GPSInitializationState.WaitingForResetAck);
                    }
                    break;
                case E_GPSInitializationState.WaitingForResetAck:
                    break;
                case E_GPSInitializationState.ResetReceived:
                    CurrentStatus.GPSInitializationString = "";
                    CurrentStatus.DoActions.CAN_GPSInitialSetupCommand.SetActionNeeded();
                    CurrentStatus.StatusChanges.GIUGPS2Init.SetStatusChange((int)E_GPSInitializationState.SetupSent);
                    break;
                case E_GPSInitializationState.SetupSent:
                    break;
                case E_GPSInitializationState.SetupReceived:
                    CurrentStatus.GPSInitializationString = "";
                    Wait1();
                    CurrentStatus.DoActions.CAN_GPSCommand.SetActionNeeded(0x32); // request for ublox version
                    CurrentStatus.StatusChanges.GIUGPS2Init.SetStatusChange((int)E_GPSInitializationState.VerRequestSent);
                    break;
                case E_GPSInitializationState.VerRequestSent:
                    break;
                case E_GPSInitializationState.VerReceived:
                    Wait1();
                    CurrentStatus.DoActions.CAN_GPSCommand.SetActionNeeded(0x32); // request for ublox version
                    CurrentStatus.StatusChanges.GIUGPS2Init.SetStatusChange((int)E_GPSInitializationState.Nav5RequestSent);
                    break;
                case E_GPSInitializationState.Nav5RequestSent:
                    break;
                case E_GPSInitializationState.Nav5Received:
                    CurrentStatus.GPSInitializationString = "";
                    Wait1();
                    CurrentStatus.DoActions.CAN_GPSCommand.SetActionNeeded(0x31); // request for NAV5 status
                    CurrentStatus.StatusChanges.GIUGPS2Init.SetStatusChange((int)E_GPSInitializationState.SentNav5RequestCheck);
                    break;
                case E_GPSInitializationState.SentNav5RequestCheck:
                    break;
                case E_GPSInitializationState.Nav5RequestChecked:
                    Wait1();
                    CurrentStatus.DoActions.CAN_GPSCommand.SetActionNeeded(0x32); // request for ublox version
                    CurrentStatus.StatusChanges.GIUGPS2Init.SetStatusChange((int)E_GPSInitializationState.SentNav5RequestCheck2);
                    break;
                case E_GPSInitializationState.SentNav5RequestCheck2:
                    break;
                case E_GPSInitializationState.Nav5RequestChecked2:
                    Wait1();
                    CurrentStatus.DoActions.CAN_GPSCommand.SetActionNeeded(0x38);
                    CurrentStatus.StatusChanges.GIUGPS2Init.SetStatusChange((int)E_GPSInitializationState.NeedsInit);
                    break;
            }
        }

        /// <summary>
        /// Busy-waits for one second on the calling thread without sleeping or yielding. UTCOffset
        /// is added to both readings, so it cancels out and only elapsed UTC time counts.
        /// </summary>
        private static void Wait1()
        {
            DateTime WaitStarted = DateTime.UtcNow + CurrentStatus.UTCOffset;
            while ((DateTime.UtcNow + CurrentStatus.UTCOffset - WaitStarted).TotalMilliseconds < 1000)
            {
            }
        }

        /// <summary>
        /// Recomputes GPS error states from the tracking source and the latest GIU and tracking
        /// data. For NMEA_RMC or ExternalCAN sources, four GPS errors are cleared while
        /// GPSNavPacketInvalid and IMUInvalid keep their previous states. For other sources, the
        /// GIU heartbeat and receiver flags set the presence errors. Unless only extrapolated data
        /// is available, the age and NavStatus of the last packet then set the packet errors.
        /// </summary>
        private void CalculateGPSErrors()
        {
            if (CurrentStatus.TrackingData.TrackingSource == E_TrackingDataSource.NMEA_RMC || CurrentStatus.TrackingData.TrackingSource == E_TrackingDataSource.ExternalCAN)
            {
                Errors.GPSNotPresent.ErrorState = E_ErrorState.None;
                Errors.GPSWrongSlot.ErrorState = E_ErrorState.None;
                Errors.GPSNavPacketMissing.ErrorState = E_ErrorState.None;
                Errors.GPSNoCOMM.ErrorState = E_ErrorState.None;
            }
            else
            {
                Errors.GPSNoCOMM.ErrorState = CurrentStatus.GIUStatus.HeartBeating ? E_ErrorState.None : E_ErrorState.Active;
                Errors.GPSNotPresent.ErrorState = (CurrentStatus.GIUStatus.GPS1Good || CurrentStatus.GIUStatus.GPS2Good) ? E_ErrorState.None : E_ErrorState.Active;
                // WrongSlot is Active only when GPS2 is good and GPS1 is not; every other
                // combination clears it.
                Errors.GPSWrongSlot.ErrorState = (!CurrentStatus.GIUStatus.GPS2Good || CurrentStatus.GIUStatus.GPS1Good) ? E_ErrorState.None : E_ErrorState.Active;
                if (CurrentStatus.TrackingData.TrackingSource != E_TrackingDataSource.ExtrapolatedDataOnly)
                {
                    // Data older than 2 seconds marks the packet missing and leaves
                    // GPSNavPacketInvalid at its previous state.
                    if ((DateTime.UtcNow + CurrentStatus.UTCOffset - CurrentStatus.TrackingData.ReceivedDataTime).TotalSeconds > 2)
                    {
                        Errors.GPSNavPacketMissing.ErrorState = E_ErrorState.Active;
                    }
                    else
                    {
                        // Fresh data clears the missing error, and NavStatus then sets
                        // GPSNavPacketInvalid. When bit 0x0400 is clear, only exact values count:
                        // 12 gives None and 60 gives Warning. 44 gives Warning only while
                        // CoastWithinLimit holds, and any other value, including 44 past that
                        // limit, gives Active.
                        Errors.GPSNavPacketMissing.ErrorState = E_ErrorState.None;
                        // With bit 0x0400 set, mask 0b1011_0001_0011 covers bits 0, 1, 4, 8, 9 and
                        // 11, and the warning needs bit 4 alone among them. For example, 0x0410
                        // gives Warning, and 0x0401 fails that test and is Active through the
                        // second mask. 0x0400 gives None if UTC time is valid. Since the warning
                        // test comes first, RecentUTCTimeInvalid is not checked for that pattern.
                        if ((CurrentStatus.TrackingData.NavStatus & 0x0400) > 0)
                        {
                            //IMU
                            if ((CurrentStatus.TrackingData.NavStatus & 0b1011_0001_0011) == 0b000000010000)
                            {
                                // GGA only not RTK
                                Errors.GPSNavPacketInvalid.ErrorState = E_ErrorState.Warning;
                            }
                            else if ((CurrentStatus.TrackingData.NavStatus & 0b1011_0000_0011) > 0 || TrackingData.RecentUTCTimeInvalid())
                            {
                                // Measurement Rejected
                                // Or IMU has changed to Initializing or Invalid or UTC is not updating.
                                Errors.GPSNavPacketInvalid.ErrorState = E_ErrorState.Active;
                            }
                            else
                                Errors.GPSNavPacketInvalid.ErrorState = E_ErrorState.None;
                        }
                        else
                        {
                            // GPS-IMU is Off
                            if (CurrentStatus.TrackingData.NavStatus == 12)
                            {
                                // Good
                                Errors.GPSNavPacketInvalid.ErrorState = E_ErrorState.None;
                            }
                            else if (CurrentStatus.TrackingData.NavStatus == 44 && TrackingData.CoastWithinLimit())
                            {
                                // Warn
                                Errors.GPSNavPacketInvalid.ErrorState = E_ErrorState.Warning;
                            }
                            else if (CurrentStatus.TrackingData.NavStatus == 60)
                            {
                                // Warn
                                Errors.GPSNavPacketInvalid.ErrorState = E_ErrorState.Warning;
                            }
                            else
                                Errors.GPSNavPacketInvalid.ErrorState = E_ErrorState.Active;
                        }
                    }

                    // IMUInvalid is reset and recomputed whenever the source is not
                    // extrapolated-only, whatever the packet age. It turns Active only while the
                    // CPS is heartbeating and bit 0x200000 of Status1 is set.
                    Errors.IMUInvalid.ErrorState = E_ErrorState.None;
                    if (CurrentStatus.AIMMSCPSStatus.HeartBeating && ((CurrentStatus.AIMMSCPSStatus.Status1 & 0x200000) > 0))
                    {
                        Errors.IMUInvalid.ErrorState = E_ErrorState.Active;
                    }
                }
                else
                {
                    // With extrapolated data only, the packet is reported missing on every call,
                    // and GPSNavPacketInvalid and IMUInvalid keep their previous states.
                    Errors.GPSNavPacketMissing.ErrorState = E_ErrorState.Active;
                }
            }
        }

        /// <summary>
        /// Confirms decoding only for the current session; an id different from
        /// CurrentStatus.SessionID is ignored. The new status marks the key as held and the GIU as
        /// alive, with its firmware version info reset. It is handed to GIUDecodeConfirm rather
        /// than written to CurrentStatus.
        /// </summary>
        private void ReceiveGIUDecoderConfirmation(byte id)
        {
            if ((CurrentStatus.SessionID == id))
            {
                GIUStatus giuStatus = new GIUStatus
                {
                    HasKey = true,
                    HeartBeating = true,
                    LastHeartbeat = DateTime.UtcNow + CurrentStatus.UTCOffset
                };
                giuStatus.FirmwareVersionInfo.Reset();

                CurrentStatus.StatusChanges.GIUDecodeConfirm.SetStatusChange(giuStatus);
            }
        }

        /// <summary>
        /// Every alive message queues a CAN_Decode action and raises GIUAlive; in the temporary
        /// test mode it is also logged first.
        /// </summary>
        private void ReceiveGIUAlive()
        {
            if (CurrentStatus.TemporaryFentenorTestMode)
            {
                string message = string.Format("{0} : GIU Alive required CAN_Decode.", DateTime.UtcNow + CurrentStatus.UTCOffset);
                _loggingService.SaveLogFile(message, message);
            }

            CurrentStatus.DoActions.CAN_Decode.SetActionNeeded();
            CurrentStatus.StatusChanges.GIUAlive.SetStatusChange();
        }

        /// <summary>
        /// Routes incoming tracking data by the configured tracking input. For Internal,
        /// ExternalCAN and NMEA_RMC, the data goes to GPSDataChange and a ground speed average is
        /// sent. That speed is sent even when GPSDataChange drops the data for a zero coordinate.
        /// Internal input ignores data whose source is InternalSimulator. Simulator input ignores
        /// the data altogether and runs one simulation tick instead.
        /// </summary>
        public void ReceiveGPSTrackingInformation(TrackingData data)
        {
            if (_configManagerService.TrackingInput == E_TrackingInputSelection.Internal && data.TrackingSource != E_TrackingDataSource.InternalSimulator)
            {
                GPSDataChange(data);
                _canMessageService.GPSSpeed((float)CurrentStatus.TrackingData.RecentGroundSpeedAverage(E_TrackingInputSelection.Internal).Value, false);
                if (GPSIMUSetupModel.EnableIMU && _configManagerService.TrackingInput == E_TrackingInputSelection.Internal)
                {
                    // The source log is kept only while the IMU is enabled. Clearing it otherwise
                    // makes the next UpdateTrackingSourceLog call start a fresh log.
                    UpdateTrackingSourceLog(data, "Detected GIU and IMU Sent GIU Reset");
                }
                else
                {
                    CurrentStatus.SourceLog = null;
                }
            }
            else if (_configManagerService.TrackingInput == E_TrackingInputSelection.ExternalCAN)
            {
                GPSDataChange(data);
                _canMessageService.GPSSpeed((float)CurrentStatus.TrackingData.RecentGroundSpeedAverage(E_TrackingInputSelection.Internal).Value, false);
                if (GPSIMUSetupModel.EnableIMU && _configManagerService.TrackingInput == E_TrackingInputSelection.Internal)
                {
                    UpdateTrackingSourceLog(data, "Detected GIU and IMU Sent GIU Reset");
                }
                else
                {
                    CurrentStatus.SourceLog = null;
                }
            }
            else if (_configManagerService.TrackingInput == E_TrackingInputSelection.NMEA_RMC)
            {
                GPSDataChange(data);
                _canMessageService.GPSSpeed((float)CurrentStatus.TrackingData.RecentGroundSpeedAverage(E_TrackingInputSelection.NMEA_RMC).Value, false);
                // NMEA input feeds the source log whatever the IMU setting.
                UpdateTrackingSourceLog(data, "Detected NMEA Reset");
            }
            else if (_configManagerService.TrackingInput == E_TrackingInputSelection.Simulator)
            {
                InternalSimulationTick(this, null);
            }
        }

        /// <summary>
        /// Keeps the last ten tracking sources and resets the GIU when GPS-only fixes keep interrupting the IMU solution.
        /// </summary>
        private void UpdateTrackingSourceLog(TrackingData data, string resetDescription)
        {
            // On the first call, or after the log has been cleared, the ten slots are filled with
            // GPS and the method returns without recording this sample.
            if (CurrentStatus.SourceLog == null)
            {
                CurrentStatus.SourceLog = new E_TrackingDataSource[10];
                for (int index = 0; index < 10; index++)
                {
                    CurrentStatus.SourceLog[index] = E_TrackingDataSource.GPS;
                }
                string message = string.Format("{0} : Success  : Initialized CurrentStatus.SourceLog [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.SaveLogFile(message, string.Empty);
                return;
            }

            // Shifting left drops the oldest slot. The loop counts GPS entries among the nine kept
            // slots, and the new sample is counted below.
            int countGPS = 0;
            for (int index = 0; index < 9; index++)
            {
                CurrentStatus.SourceLog[index] = CurrentStatus.SourceLog[index + 1];
                if (CurrentStatus.SourceLog[index] == E_TrackingDataSource.GPS)
                    countGPS++;
            }

            // Any source other than GPSIMU is recorded as GPS.
            if (data.TrackingSource == E_TrackingDataSource.GPSIMU)
            {
                CurrentStatus.SourceLog[9] = E_TrackingDataSource.GPSIMU;
            }
            else
            {
                CurrentStatus.SourceLog[9] = E_TrackingDataSource.GPS;
                countGPS++;
            }

            // A reset happens only for a mixed history of 4 to 7 GPS entries out of 10. Five GPS
            // among the kept slots plus a new GPS sample gives 6 and resets the GIU, while an
            // all-GPS log gives 10 and does not. The log is left as is after a reset, so the next
            // sample can reset again while the count stays in range.
            if (countGPS > 3 && countGPS < 8)
            {
                _canMessageService.GIU_Reset();
                string message = string.Format("{0} : Failed   : {1} (countGPS={2}) [{3}].", DateTime.UtcNow + CurrentStatus.UTCOffset, resetDescription, countGPS, CODE_FILE);
                _loggingService.SaveLogFile(message, message);
            }
        }

        /// <summary>
        /// Hands tracking data to the TrackingData status change unless either coordinate's user
        /// value is exactly 0.0. In that case the data is dropped without logging. Exceptions from
        /// these steps are caught and logged with both coordinates.
        /// </summary>
        public void GPSDataChange(TrackingData data)
        {
            try
            {
                if (data.Latitude.UserValue.Equals(0d) || data.Longitude.UserValue.Equals(0d))
                    return;

                CurrentStatus.StatusChanges.TrackingData.SetStatusChange(data);
            }
            catch (Exception ex)
            {
                _logMessage = string.Format("{0} : Failed  : GPSDataChange [Lat: {1} | Long: {2}].",
                    (DateTime.UtcNow + CurrentStatus.UTCOffset).ToLongTimeString(),
                    data.Latitude.UserValue,
                    data.Longitude.UserValue);
                _loggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex));
            }
        }

        /// <summary>
        /// Recomputes WarningState for each ADS-B contact, and WarningAngle for contacts within
        /// range. A contact gets state 0 when its altitude is invalid, when it is outside the
        /// altitude band, or when it is outside the warning radius. It also gets 0 when it is on
        /// the ground and ground alerts are off. Remaining contacts get the sum of proximity and
        /// vector warnings, clamped to 0 to 9.99.
        /// </summary>
        private void CalculateADSBWarnings2()
        {
            if (CurrentStatus.ADSBContactList.Count == 0)
                return;

            foreach (ADSBContact adsbContact in CurrentStatus.ADSBContactList.Values)
            {
                // No altitude, no warning
                if (!adsbContact.AltitudeValid)
                {
                    adsbContact.WarningState = 0;
                    continue;
                }

                double verticalFeet = CurrentStatus.TrackingData.Height.Value;
                double adsbAltitudeFeet = adsbContact.Altitude.Value;
                // The band is inclusive and compares the values directly, so own height, contact
                // altitude and range must share units. With own height 3000 and range 500,
                // contacts from 2500 to 3500 match.
                double altitudeRangeFeet = MappingADSBControlModel.ADSBAltitude.Value;

                // Check if aircraft is within altitude range (use bounds consistently)
                bool altitudeMatch = (adsbAltitudeFeet <= verticalFeet + altitudeRangeFeet
                    && adsbAltitudeFeet >= verticalFeet - altitudeRangeFeet);

                // Check if we should warn for ground contact
                bool shouldWarn = (adsbContact.AirborneGround != E_ADSBAirborneGround.Ground
                    || MappingADSBControlModel.ADSBAlertforGroundContact);

                if (!altitudeMatch || !shouldWarn)
                {
                    adsbContact.WarningState = 0;
                    continue;
                }

                // Calculate distance
                double deltaLongEastMeters = TrackingData.CalculateDistanceEastFromLongsHaversine(
                    CurrentStatus.TrackingData.Latitude.Value,
                    CurrentStatus.TrackingData.Longitude.Value,
                    adsbContact.Latitude.Value,
                    adsbContact.Longitude.Value);

                double deltaLatNorthMeters = TrackingData.CalculateDistanceNorthFromLatsHaversine(
                    CurrentStatus.TrackingData.Latitude.Value,
                    adsbContact.Latitude.Value);

                // The east and north components are combined as a flat right triangle, so a 3000 m
                // east and 4000 m north offset gives 5000 m.
                double distanceMeters = Math.Sqrt(
                    Math.Pow(deltaLongEastMeters, 2) + Math.Pow(deltaLatNorthMeters, 2));

                //history
                adsbContact.TimeDistanceList.Add(new TimeDistance(distanceMeters));
                //remove old point
                while (adsbContact.TimeDistanceList.Count > CollisionSpeedAverageCount)
                {
                    // History is added before the radius test, so every contact that passes the
                    // altitude and ground checks grows its list, inside the radius or not. The
                    // oldest entries are removed first to keep at most CollisionSpeedAverageCount.
                    adsbContact.TimeDistanceList.RemoveAt(0);
                }

                // Within warning radius?
                if (distanceMeters < MappingADSBControlModel.ADSBRadius.Value * 1000f)
                {
                    // This branch runs when the distance is below ADSBRadius times 1000, so a
                    // radius of 5 admits contacts closer than 5000 m.
                    double proximity = CalculateADSBProximity(distanceMeters);
                    double vectorWarning = CalculateVectorWarning(adsbContact);

                    // Combine warnings
                    double warningState = proximity + vectorWarning;
                    // Proximity 7.5 plus vector 3.0 gives 10.5, which is stored as 9.99.
                    warningState = Clamp(warningState, 0.00, 9.99);

                    // This is used by MainControlViewModel
                    adsbContact.WarningState = warningState;
                    adsbContact.WarningAngle = CalculateWarningAngle(adsbContact);

                }
                else
                {
                    // Contacts outside the radius get state 0 but keep the distance just added to
                    // their history.
                    adsbContact.WarningState = 0;
                }


            }

        }

    }
}
