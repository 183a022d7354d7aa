/*
 * Drives a microprocessor reflash over CAN, one step at a time, from the shared
 * CurrentStatus.SRecLoading record; it also keeps the retention-items model and the unit unlock
 * list. Each call to ElvonorProgramMemoryStateMachine first sets whether CAN is enabled to suit
 * the current programming state. It then sends at most one bootloader, erase, data, power or run
 * command, and only when that send reports success does it move State on and stamp LastCommandTime
 * and Attempt. RetentionItemsChange stores a new model and may start a background save, which
 * SavingRetentionItemsModel stops from being started again while one runs.
 * LoadAndUpdateUnlockModel fetches the unlock list for the unit, applies it and writes a binary
 * cache copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class MainControlService : IMainControlService
    {
        /// <summary>
        /// Runs one step of the programming sequence per call, reading and writing
        /// CurrentStatus.SRecLoading. Any exception is caught and recorded and does not reach the
        /// caller.
        /// </summary>
        public void ElvonorProgramMemoryStateMachine()
        {
            try
            {

                CurrentStatus.ViewsNeedsUpdate.AdvancedSettings.SetViewNeedsUpdate(); /// Make infrequently used Views update themselves when they are used.

                // The first pass only decides the CAN enable state. The second switch below acts
                // on the same State value, so in ERASING, CAN is switched off before the erase
                // command is sent in the same call.
                switch (CurrentStatus.SRecLoading.State)
                {
                    case E_uPProgrammingState.uP_PROGRAMMING_ERASING:
                        CurrentStatus.CAN_Enabled = false;
                        // LastShutupTime starts the one-second window that the in-progress states
                        // below use to throttle their repeats.
                        CurrentStatus.SRecLoading.LastShutupTime = DateTime.UtcNow + CurrentStatus.UTCOffset;

                        // The CAN_Enable request is sent when the display is not heartbeating, or
                        // when it is and its firmware compares greater than the first entry of
                        // VersionData.DisplayFirmware.VersionInfoList. A heartbeating display at
                        // or below that version gets no request, though CAN_Enabled is still
                        // updated. The same gating is repeated in the branches below.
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
                        break;
                    case E_uPProgrammingState.uP_PROGRAMMING_GOING_BL:
                    case E_uPProgrammingState.uP_PROGRAMMING_RESET_GPS:
                    case E_uPProgrammingState.uP_PROGRAMMING_RESET_GPS2:
                    case E_uPProgrammingState.uP_PROGRAMMING_RESET_GPS3:
                    case E_uPProgrammingState.uP_PROGRAMMING_RESET_GPS4:
                    case E_uPProgrammingState.uP_PROGRAMMING_GOING_BL2:
                    case E_uPProgrammingState.uP_PROGRAMMING_ERASING_WAIT:
                    case E_uPProgrammingState.uP_PROGRAMMING_PROGRAMMING_DATA:
                    case E_uPProgrammingState.uP_PROGRAMMING_PROGRAMMING_DATA_WAIT:
                    case E_uPProgrammingState.uP_PROGRAMMING_PROGRAMMING_DATA4:
                        // Don't sent shutdown message if nothing happened since last one was sent, we don't want to overwhelm the CAN bus.
                        if (((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.SRecLoading.LastShutupTime).TotalSeconds > 1.0)
                        {
                            // Example: with LastShutupTime at 10.0 s, calls at 10.6 s and 11.0 s
                            // send nothing, since the test is strictly greater than 1.0. A call at
                            // 11.2 s resends and restarts the window. A throttled call leaves
                            // CAN_Enabled unchanged.
                            CurrentStatus.CAN_Enabled = false;
                            CurrentStatus.SRecLoading.LastShutupTime = DateTime.UtcNow + CurrentStatus.UTCOffset;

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
                        break;
                    // Idle, finished and timeout states undo any GPS power-off or IMU restart
                    // change left by the reset steps, then re-enable CAN. Unlike the group above,
                    // this runs on every call, without the one-second throttle.
                    case E_uPProgrammingState.uP_PROGRAMMING_IDLE:
                    case E_uPProgrammingState.uP_PROGRAMMING_RUN_PROGRAM:
                    case E_uPProgrammingState.uP_PROGRAMMING_DONE:
                    case E_uPProgrammingState.uP_PROGRAMMING_BOOT_TIMEOUT:
                    case E_uPProgrammingState.uP_PROGRAMMING_ERASED_TIMEOUT:
                    case E_uPProgrammingState.uP_PROGRAMMING_DATA_TIMEOUT:
                    case E_uPProgrammingState.uP_PROGRAMMING_DATA_TIMEOUT2:

                        if (CurrentStatus.SRecLoading.GPSSubSystemCommandedOff)
                        {
                            // The result of this send is not checked, and the flag is cleared
                            // either way, so the restore is attempted once for each time the flag
                            // was set.
                            _canMessageService.SendSubSystemPowerCommand(e_uPPowerSubSystem.POWER_SS_GPS, e_uPPowerSubSystemAction.POWER_SS_TurnOn);

                            CurrentStatus.SRecLoading.GPSSubSystemCommandedOff = false;

                            _loggingService.SaveStatusLog(APP_FALCON, "uP Programming", "Must be failed programming re-powering GPS");
                        }
                        if (CurrentStatus.SRecLoading.IMUResetCommandedEnabled)
                        {
                            // The same once-only restore, for the IMU restart line set by the
                            // non-CPS reset path.
                            _canMessageService.SendSubSystemPowerCommand(e_uPPowerSubSystem.POWER_SS_ReStart_IMU, e_uPPowerSubSystemAction.POWER_SS_TurnOn);
                            CurrentStatus.SRecLoading.IMUResetCommandedEnabled = false;
                            _loggingService.SaveStatusLog(APP_FALCON, "uP Programming", "Must be failed programming disabling IMU Reset");
                        }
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
                        break;
                }

                // The second pass sends the command for the current step. Each sending case
                // advances State only when the CAN service returns true. On false, State is
                // unchanged and the same command is sent again on the next call. Attempt therefore
                // counts successful sends.
                switch (CurrentStatus.SRecLoading.State)
                {
                    case E_uPProgrammingState.uP_PROGRAMMING_RESET_GPS:
                        // CPS targets have the GPS subsystem powered off; every other target has
                        // the IMU restart line turned off instead. The flag set on success lets
                        // the first switch restore it once State reaches an idle, done or timeout
                        // state.
                        if (CurrentStatus.SRecLoading.uPToProgram == E_uPToProgram.CPS)
                        {
                            if (_canMessageService.SendSubSystemPowerCommand(e_uPPowerSubSystem.POWER_SS_GPS, e_uPPowerSubSystemAction.POWER_SS_TurnOff))
                            {
                                CurrentStatus.SRecLoading.GPSSubSystemCommandedOff = true;
                                CurrentStatus.SRecLoading.State = E_uPProgrammingState.uP_PROGRAMMING_RESET_GPS2;
                                CurrentStatus.SRecLoading.LastCommandTime = System.DateTime.UtcNow + CurrentStatus.UTCOffset;
                                CurrentStatus.SRecLoading.Attempt++;

                                _loggingService.SaveStatusLog(APP_FALCON, "uP Programming", "GPS Power Off");
                            }
                        }
                        else
                        {
                            if (_canMessageService.SendSubSystemPowerCommand(e_uPPowerSubSystem.POWER_SS_ReStart_IMU, e_uPPowerSubSystemAction.POWER_SS_TurnOff))
                            {
                                CurrentStatus.SRecLoading.IMUResetCommandedEnabled = true;
                                CurrentStatus.SRecLoading.State = E_uPProgrammingState.uP_PROGRAMMING_RESET_GPS2;
                                CurrentStatus.SRecLoading.LastCommandTime = System.DateTime.UtcNow + CurrentStatus.UTCOffset;
                                CurrentStatus.SRecLoading.Attempt++;

                                _loggingService.SaveStatusLog(APP_FALCON, "uP Programming", "IMU Reset Enabled");
                            }
                        }
                        break;

                    // This method sends nothing in this state and does not change State.
                    case E_uPProgrammingState.uP_PROGRAMMING_RESET_GPS2:
                        break;

                    case E_uPProgrammingState.uP_PROGRAMMING_RESET_GPS3:
                        // Reverses RESET_GPS: powers GPS back on for CPS, or turns the IMU restart
                        // back on for other targets. It clears the matching flag so the first
                        // switch will not repeat the restore.
                        if (CurrentStatus.SRecLoading.uPToProgram == E_uPToProgram.CPS)
                        {
                            if (_canMessageService.SendSubSystemPowerCommand(e_uPPowerSubSystem.POWER_SS_GPS, e_uPPowerSubSystemAction.POWER_SS_TurnOn))
                            {
                                CurrentStatus.SRecLoading.GPSSubSystemCommandedOff = false;
                                CurrentStatus.SRecLoading.State = E_uPProgrammingState.uP_PROGRAMMING_RESET_GPS4;
                                CurrentStatus.SRecLoading.LastCommandTime = System.DateTime.UtcNow + CurrentStatus.UTCOffset;
                                CurrentStatus.SRecLoading.Attempt++;

                                _loggingService.SaveStatusLog(APP_FALCON, "uP Programming", "GPS Power On");
                            }
                        }
                        else
                        {
                            if (_canMessageService.SendSubSystemPowerCommand(e_uPPowerSubSystem.POWER_SS_ReStart_IMU, e_uPPowerSubSystemAction.POWER_SS_TurnOn))
                            {
                                CurrentStatus.SRecLoading.IMUResetCommandedEnabled = false;
                                CurrentStatus.SRecLoading.State = E_uPProgrammingState.uP_PROGRAMMING_RESET_GPS4;
                                CurrentStatus.SRecLoading.LastCommandTime = System.DateTime.UtcNow + CurrentStatus.UTCOffset;
                                CurrentStatus.SRecLoading.Attempt++;

                                _loggingService.SaveStatusLog(APP_FALCON, "uP Programming", "IMU Reset Disabled");
                            }
                        }
                        break;

                    case E_uPProgrammingState.uP_PROGRAMMING_RESET_GPS4:
                        break;

                    case E_uPProgrammingState.uP_PROGRAMMING_GOING_BL:
                        // Asks the target processor to enter its bootloader; the next state is a
                        // wait in which nothing is sent.
                        if (_canMessageService.ElvonorGotoBootloader(CurrentStatus.SRecLoading.uPToProgram))
                        {
                            CurrentStatus.SRecLoading.State = E_uPProgrammingState.uP_PROGRAMMING_GOING_BL2;
                            CurrentStatus.SRecLoading.LastCommandTime = System.DateTime.UtcNow + CurrentStatus.UTCOffset;
                            CurrentStatus.SRecLoading.Attempt++;
 
                            _loggingService.SaveStatusLog(APP_FALCON, "uP Programming", "Sent Go BL");
                        }
                        break;

                    case E_uPProgrammingState.uP_PROGRAMMING_GOING_BL2:
                        break;

                    case E_uPProgrammingState.uP_PROGRAMMING_ERASING:
                        // CAN was already disabled by the first switch in this same call before
                        // this erase request goes out.
                        if (_canMessageService.ElvonorEraseProgramFlashBlock(CurrentStatus.SRecLoading.uPToProgram))
                        {
                            CurrentStatus.SRecLoading.State = E_uPProgrammingState.uP_PROGRAMMING_ERASING_WAIT;
                            CurrentStatus.SRecLoading.LastCommandTime = System.DateTime.UtcNow + CurrentStatus.UTCOffset;
                            CurrentStatus.SRecLoading.Attempt++;
                            
                            _loggingService.SaveStatusLog(APP_FALCON, "uP Programming", "Sent Erase");
                        }
                        break;

                    // After acknowledgement of the Erase Command incase it's retried
                    case E_uPProgrammingState.uP_PROGRAMMING_ERASING_WAIT:
                        break;

                    // DATA and DATA4 send the same record in the same way.
                    case E_uPProgrammingState.uP_PROGRAMMING_PROGRAMMING_DATA:
                    case E_uPProgrammingState.uP_PROGRAMMING_PROGRAMMING_DATA4:     // OR Blank Data
                        // Sends the record at SRecDataPointer. The pointer must be within
                        // SRecDataList, or the indexer throws and the catch below records it with
                        // State unchanged. This method never moves the pointer.
                        if (_canMessageService.ElvonorSetProgramData(
                            CurrentStatus.SRecLoading.uPToProgram,
                            CurrentStatus.SRecLoading.SRecDataList[CurrentStatus.SRecLoading.SRecDataPointer].Address,
                            CurrentStatus.SRecLoading.SRecDataList[CurrentStatus.SRecLoading.SRecDataPointer].DataHigh,
                            CurrentStatus.SRecLoading.SRecDataList[CurrentStatus.SRecLoading.SRecDataPointer].DataLow))
                        {
                            CurrentStatus.SRecLoading.State = E_uPProgrammingState.uP_PROGRAMMING_PROGRAMMING_DATA_WAIT;
                            CurrentStatus.SRecLoading.LastCommandTime = System.DateTime.UtcNow + CurrentStatus.UTCOffset;
                            CurrentStatus.SRecLoading.Attempt++;
                            // Only the record at pointer 0 is logged, giving one status line per
                            // run rather than one per record. Address is written in its default
                            // ToString form and the two data values as at least two hex digits,
                            // for example 0x1A as 1A.
                            if (CurrentStatus.SRecLoading.SRecDataPointer == 0)
                            {
                                var message = string.Format("Sent Data\t{0}\t{1}\t{2}", CurrentStatus.SRecLoading.SRecDataList[CurrentStatus.SRecLoading.SRecDataPointer].Address.ToString(), CurrentStatus.SRecLoading.SRecDataList[CurrentStatus.SRecLoading.SRecDataPointer].DataHigh.ToString("X2"), CurrentStatus.SRecLoading.SRecDataList[CurrentStatus.SRecLoading.SRecDataPointer].DataLow.ToString("X2"));
                                _loggingService.SaveStatusLog(APP_FALCON, "uP Programming", message);
                            }
                        }
                        break;

                    // After acknowlegement of the SetProgramData Command incase it's retried
                    case E_uPProgrammingState.uP_PROGRAMMING_PROGRAMMING_DATA_WAIT:
                        break;

                    case E_uPProgrammingState.uP_PROGRAMMING_RUN_PROGRAM:
                        // CAN is re-enabled here, with the same version gating, before the run
                        // command is sent.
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

                        // The start address passed is that of the last record in SRecDataList. An
                        // empty list gives index -1, which throws and leaves State at RUN_PROGRAM.
                        if (_canMessageService.ElvonorRunProgram(CurrentStatus.SRecLoading.uPToProgram, CurrentStatus.SRecLoading.SRecDataList[CurrentStatus.SRecLoading.SRecDataList.Count - 1].Address))
                        {
                            CurrentStatus.SRecLoading.State = E_uPProgrammingState.uP_PROGRAMMING_DONE;
                            CurrentStatus.SRecLoading.LastCommandTime = System.DateTime.UtcNow + CurrentStatus.UTCOffset;
                            CurrentStatus.SRecLoading.Attempt++;

                            // uP_FALCON resets the version info held in AIMMSCPSStatus and IRS
                            // resets AIMMSIRSStatus; other targets reset nothing.
                            switch (CurrentStatus.SRecLoading.uPToProgram)
                            {
                                case E_uPToProgram.uP_FALCON:
                                    CurrentStatus.AIMMSCPSStatus.FirmwareVersionInfo.Reset();
                                    break;
                                case E_uPToProgram.IRS:
                                    CurrentStatus.AIMMSIRSStatus.FirmwareVersionInfo.Reset();
                                    break;
                            }

                            _loggingService.SaveStatusLog(APP_FALCON, "uP Programming", "Sent Program Start");
                        }
                        break;

                    // Wait for Done
                    case E_uPProgrammingState.uP_PROGRAMMING_DONE:
                        break;

                    // Timeout retries
                    case E_uPProgrammingState.uP_PROGRAMMING_BOOT_TIMEOUT:
                        break;

                    case E_uPProgrammingState.uP_PROGRAMMING_IDLE:
                        break;

                    // The timeout states take no action here; their only effect is the power
                    // restore and CAN enable in the first switch.
                    case E_uPProgrammingState.uP_PROGRAMMING_ERASED_TIMEOUT:

                        break;
                    case E_uPProgrammingState.uP_PROGRAMMING_DATA_TIMEOUT:

                        break;
                    case E_uPProgrammingState.uP_PROGRAMMING_DATA_TIMEOUT2:

                        break;
                }

            }
            catch (Exception ex)
            {
                // The failure is stored only in the logging service's LogMessage and ErrorMessage;
                // unlike the other methods below, no log file is written here.
                _loggingService.LogMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : ElvonorProgramMemoryStateMachine [{CODE_FILE}].";
                _loggingService.ErrorMessage = $"{_loggingService.LogMessage} : Exception : {ex.ToString()}.";
            }
        }

        //Set RetentionItems
        public void RetentionItemsChange(RetentionItemsModel data, bool saveData)
        {
            try
            {
                // The in-memory model and its change flag are updated first, whether or not a save
                // follows.
                RetentionItemsModel = data;
                CurrentStatus.ModelChanges.RetentionItems.SetModelChanged();
                // SaveRetentionItemAsync is started without await. An async method runs
                // synchronously up to its first await, so SavingRetentionItemsModel is already
                // true when this call returns. A change arriving during the 0.2 s delay or the
                // save therefore starts no second save: its data is held in RetentionItemsModel
                // but is not written by this call.
                if (saveData && !SavingRetentionItemsModel)
                    SaveRetentionItemAsync(data);
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : RetentionItemsChange [{data}].";
                _loggingService.ErrorMessage = $"{_loggingService.LogMessage} : Exception : {ex.ToString()}.";
                _loggingService.SaveLogFile();
            }
        }

        private async Task SaveRetentionItemAsync(RetentionItemsModel data)
        {
            var startTime = 0;
            // loopCall takes the counter value before any increment, so the start and stop
            // thread-log entries for one save share the same number.
            var loopCall = callSRIA;
            try
            {
                SavingRetentionItemsModel = true;

                if (CurrentStatus.TemporaryLogAll)
                {
                    callSRIA++;
                    LoggingService.StartThreadLog(out startTime, loopCall, "SaveRetentionItemAsync", CODE_FILE, true);
                }

                // The write happens only after the 0.2 s delay. ConfigureAwait(false) means the
                // save need not resume on the caller's synchronization context.
                await Task.Delay(TimeSpan.FromSeconds(.2)).ConfigureAwait(false);
                _falconDataService.SaveRetentionItems(data);
            }
            catch (Exception ex)
            {
                // Errors are caught and logged here because the caller does not await the task, so
                // nothing else observes them.
                _loggingService.LogMessage = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SaveRetentionItemAsync [{data}].";
                _loggingService.ErrorMessage = $"{_loggingService.LogMessage} : Exception : {ex.ToString()}.";
                _loggingService.SaveLogFile();
            }
            finally
            {
                // startTime stays 0 when thread logging was not started. The saving flag is
                // cleared last, in finally, so a failed save does not block later saves.
                if (CurrentStatus.TemporaryLogAll || startTime != 0)
                    LoggingService.StopThreadLog(startTime, loopCall, "SaveRetentionItemAsync", CODE_FILE, true);

                SavingRetentionItemsModel = false;
            }
        }

        private void LoadAndUpdateUnlockModel()
        {
            try
            {
                // In PC simulator mode nothing is fetched, and the existing unlock model and cache
                // file are left as they are.
                if (!_configManagerService.PCSimulatorMode)
                {
                    // Get Unit Unlock List
                    var unitUnlockList = _falconDataService.GetUnitUnlockList(Unit.Id);

                    // A null or empty list changes nothing, so the last applied model and the
                    // cached file stay in place.
                    if (unitUnlockList != null && unitUnlockList.Count > 0)
                    {
                        UpdateAdvancedUnlocksModel(unitUnlockList);

                        // Save as a cache to the application Files folder.
                        var path = Path.Combine(_appPath, "Files", "FalconUnlocks.unlock");
                        // The cache is written only after the model update returns; if
                        // UpdateAdvancedUnlocksModel throws, no file is written.
                        unitUnlockList.ToBinaryFile(path);
                    }
                }
            }
            catch (Exception ex)
            {
                var message = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed   : LoadAndUpdateUnlockModel [{CODE_FILE}].";
                // This SaveLogFile overload is given the summary and the detailed text directly,
                // rather than through LogMessage and ErrorMessage.
                _loggingService.SaveLogFile(message, $"{message} : Exception : {ex.ToString()}.");
            }
        }
    }
}
