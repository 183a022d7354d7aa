/*
 * Runs one time-driven housekeeping pass over the shared CurrentStatus object. Each check takes
 * "now" as DateTime.UtcNow plus CurrentStatus.UTCOffset and compares it with a stored timestamp,
 * to decide whether a device link has gone quiet, a timed state should expire, or a request should
 * be resent. Most device checks share one shape: past a threshold, a still-set HeartBeating flag
 * triggers a single log, reset and view refresh, while an error calculation is requested on every
 * quiet pass. Heavier follow-up work is requested through flags on the caller's FunctionsToRun
 * object, which this code only ever sets to true.
 */
using CommonServiceLocator;
using Prism.Events;
using Fentenor.DataTransformManager;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Plugin.Infrastructure.Interfaces;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Timers;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class MainControlService : IMainControlService
    {
        /// <summary>
        /// The caller owns functionsToRun and decides when its flags are acted on and cleared;
        /// every assignment here sets a flag to true, so nothing requested earlier in the same pass
        /// is ever cancelled later in it. The clock is read afresh in each condition, so two checks
        /// in one pass can see "now" a few microseconds apart, and no check depends on them
        /// matching. Every threshold is a strict greater-than test, so a gap exactly equal to the
        /// limit does not trip it. Timestamps written by this method also add UTCOffset, so stored
        /// and compared values share the same base.
        /// </summary>
        private void HandleTimeActions(FunctionsToRun functionsToRun)
        {
            //Snooze
            if (CurrentStatus.ObstacleSnoozeState == E_ObstacleSnoozeState.AwaitingSnooze30 && (DateTime.UtcNow + CurrentStatus.UTCOffset) > CurrentStatus.ObstactleSnoozeEnd)
            {
                // Only the AwaitingSnooze30 state is expired here; any other snooze state is left
                // as it is even when ObstactleSnoozeEnd has passed. Example: with a snooze end of
                // 12:00:30.000, a pass at 12:00:29.900 leaves the state alone and a pass at
                // 12:00:30.200 returns it to None.
                CurrentStatus.ObstacleSnoozeState = E_ObstacleSnoozeState.None;
            }
            //Heartbeat
            if (((DateTime.UtcNow + CurrentStatus.UTCOffset) - LastHeartbeat).TotalMilliseconds > 1000)
            {
                // The heartbeat is sent once more than 1000 ms have passed since LastHeartbeat. On
                // success the stamp advances by exactly 1000 ms instead of jumping to now, which
                // keeps the beat on a fixed one-second grid: with LastHeartbeat 10:00:00.000 and a
                // pass at 10:00:01.200, the new stamp is 10:00:01.000 and the next send waits for
                // a pass after 10:00:02.000. If Heartbeat returns false the stamp stays put, so
                // this whole block, flags included, runs again on the next pass. After a long
                // stall the stamp catches up one second per pass.
                if (_canMessageService.Heartbeat(CurrentStatus.SessionID)) LastHeartbeat = LastHeartbeat.AddMilliseconds(1000);
                // These four error calculations are requested on every heartbeat tick whether or
                // not the send above succeeded, so their refresh rate follows the one-second grid
                // rather than how often this method is called.
                functionsToRun.RunCloudErrorCalculation = true;
                functionsToRun.RunPowerErrorCalculation = true;
                functionsToRun.RunFalconSoftwareErrorCalculation = true;
                functionsToRun.RunCOMMErrorCalculation = true;
                // Both views are only marked here; nothing is drawn in this method, and the marks
                // are set on every tick regardless of what changed.
                CurrentStatus.ViewsNeedsUpdate.DiagnosticsSoftware.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesElectricGateSetup.SetViewNeedsUpdate();
                //Deal with the fact we have to continually check for Obstacles cause Novatel.
                if (((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.LastObstacleCheck).TotalSeconds > 2 || CurrentStatus.RedoObstacleCheck)
                {
                    // This check is nested inside the heartbeat block, so even with
                    // RedoObstacleCheck set it runs at most once per heartbeat tick. Without the
                    // redo flag it runs on the first tick whose clock reading is more than 2 s
                    // after LastObstacleCheck. This method reads RedoObstacleCheck but never
                    // clears it, so while it stays set the check is requested on every tick.
                    functionsToRun.RunObstacleCheck = true;
                    // The stamp uses the same UtcNow-plus-offset base as the comparison above, so
                    // the next 2 s window is measured from the moment the check was requested, not
                    // from when it finishes.
                    CurrentStatus.LastObstacleCheck = DateTime.UtcNow + CurrentStatus.UTCOffset;
                }
                // A time update is requested whenever the current minute differs from
                // _lastLightbarTimeMin. Only the minute component is compared. This method reads
                // _lastLightbarTimeMin and never writes it, so the request repeats on each tick
                // until that field matches the current minute.
                if ((DateTime.UtcNow + CurrentStatus.UTCOffset).Minute != _lastLightbarTimeMin)
                {
                    // Because this sits in the heartbeat block, a minute change is noticed on the
                    // first tick after it, at most about one second late.
                    functionsToRun.RunUpdateTime = true;
                }
                // A null or empty list skips the report entirely. Otherwise the booms named in the
                // list are reported in one message and the list is emptied afterwards, so each
                // batch of names produces exactly one message; names added later produce a new
                // message on a later heartbeat tick.
                if (CurrentStatus.BoomValveReduceSwathByPercentNeedsAttentionList != null && CurrentStatus.BoomValveReduceSwathByPercentNeedsAttentionList.Count > 0)
                {
                    // Builds an English list from the names: a single name stands alone, two are
                    // joined with "and", and three or more use commas with "and" before the last.
                    // Traces: ["1"] gives "1"; ["1","2"] gives "1 and 2"; ["1","2","3"] gives "1,
                    // 2, and 3". Each element is turned into text by string concatenation, so its
                    // ToString decides the wording.
                    var boomValveReduceSwathByPercentNeedsAttentionListStr = "";
                    for (int i = 0; i < CurrentStatus.BoomValveReduceSwathByPercentNeedsAttentionList.Count; i++)
                    {
                        // The final element is the only one that can carry the "and " prefix;
                        // every earlier element instead gets a trailing separator chosen by list
                        // length.
                        if (i == CurrentStatus.BoomValveReduceSwathByPercentNeedsAttentionList.Count - 1)
                        {
                            // With exactly one name there is no earlier separator and no "and", so
                            // the result is just that name.
                            if (CurrentStatus.BoomValveReduceSwathByPercentNeedsAttentionList.Count == 1)
                            {
                                boomValveReduceSwathByPercentNeedsAttentionListStr = boomValveReduceSwathByPercentNeedsAttentionListStr +
                                 CurrentStatus.BoomValveReduceSwathByPercentNeedsAttentionList[i];
                            }
                            else
                            {
                                // The separator written after the previous element already
                                // supplies the space or ", " that comes before "and ", so no
                                // leading space is added here.
                                boomValveReduceSwathByPercentNeedsAttentionListStr = boomValveReduceSwathByPercentNeedsAttentionListStr +
                                   "and " + CurrentStatus.BoomValveReduceSwathByPercentNeedsAttentionList[i];
                            }
                        }
                        else
                        {
                            // Earlier elements get ", " only when there are more than two names;
                            // with exactly two, a single space leads into "and ", so two names
                            // read "1 and 2" and not "1, and 2".
                            if (CurrentStatus.BoomValveReduceSwathByPercentNeedsAttentionList.Count > 2)
                            {
                                boomValveReduceSwathByPercentNeedsAttentionListStr = boomValveReduceSwathByPercentNeedsAttentionListStr
                                    + CurrentStatus.BoomValveReduceSwathByPercentNeedsAttentionList[i] + ", ";
                            }
                            else
                            {
                                // This branch is reached only for the first of exactly two names,
                                // since a single name always takes the final-element branch above.
                                boomValveReduceSwathByPercentNeedsAttentionListStr = boomValveReduceSwathByPercentNeedsAttentionListStr
                                    + CurrentStatus.BoomValveReduceSwathByPercentNeedsAttentionList[i] + " ";
                            }
                        }
                    }
                    // The message is published on the event aggregator rather than shown directly,
                    // so whichever subscriber handles MessageBoxShowEvent decides how it appears.
                    // The text embeds LiquidSwathWidth formatted with an empty argument to
                    // FormattedValueText, and uses \r\n line breaks between its parts.
                    _eventAggregator.GetEvent<MessageBoxShowEvent>().Publish("Boom Controls Swath Reduction per Valve is now percent instead of length.  The following Booms have had this value updated based on the current Liquid Swath Width of " + PatternSwathSwathModel.LiquidSwathWidth.FormattedValueText("") + ":\r\n" +
                        boomValveReduceSwathByPercentNeedsAttentionListStr + "\r\n\r\nPlease verify each Valve Swath Reduction Percent on each Boom.");

                    // Clearing after the publish is what stops the same message from being sent
                    // again on the next heartbeat tick; clearing before the string is built would
                    // publish an empty list of names.
                    CurrentStatus.BoomValveReduceSwathByPercentNeedsAttentionList.Clear();
                }
            }
            // The AgLaserData link counts as quiet once more than 2 s have passed since
            // LastAgLaser. This check runs on every pass, not only on heartbeat ticks.
            if (((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.AgLaserData.LastAgLaser).TotalSeconds > 2)
            {
                // A link already marked Dead is skipped completely, so no error calculation is
                // requested for it. Every other state requests the error calculation on each quiet
                // pass.
                if (CurrentStatus.AgLaserData.Alive != E_AliveState.Dead)
                {
                    if (CurrentStatus.AgLaserData.Alive == E_AliveState.Alive)
                    {
                        // Only Alive is demoted, to RevivedPreviouslyWasAlive; other non-Dead
                        // states keep their value. This makes the change a one-time step per loss
                        // of data, while the error request below still repeats.
                        CurrentStatus.AgLaserData.Alive = E_AliveState.RevivedPreviouslyWasAlive;
                    }
                    // Requested for every non-Dead state, so a link sitting in
                    // RevivedPreviouslyWasAlive keeps its error state recalculated while it stays
                    // quiet.
                    functionsToRun.RunAgLaserErrorCalculation = true;
                }
            }
            // FTDIStatus counts as quiet after more than 2 s since its LastHeartbeat.
            if (((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.FTDIStatus.LastHeartbeat).TotalSeconds > 2)
            {
                // The HeartBeating guard makes the reset below a one-time action per loss: once
                // HeartBeating is set false here, later quiet passes skip straight to the error
                // request.
                if (CurrentStatus.FTDIStatus.HeartBeating == true)
                {
                    // Clears the reported version info, the alive-seconds counter and the ADS-B
                    // message type filtering acknowledgement, so these have to be reported again
                    // after the link returns.
                    CurrentStatus.FTDIStatus.VersionInfo.Reset();
                    CurrentStatus.FTDIStatus.HeartBeating = false;
                    CurrentStatus.FTDIStatus.AliveSec = 0;
                    CurrentStatus.FTDIStatus.ADSBMessageTypeFilteringAckd = false;
                    // Setting both update stamps to DateTime.MinValue means any later age check
                    // against them sees a gap spanning almost the whole DateTime range, so they
                    // read as never updated.
                    CurrentStatus.FTDIStatus.LastLocationUpdate = DateTime.MinValue;
                    CurrentStatus.FTDIStatus.LastDeltaUpdate = DateTime.MinValue;
                    // The communications diagnostics view is marked once, on the same pass that
                    // clears HeartBeating.
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsCommunications.SetViewNeedsUpdate();
                }
                // Requested on every quiet pass, not only the first, so the FTDI error state is
                // recalculated for as long as the link stays silent.
                functionsToRun.RunFTDIErrorCalculation = true;
            }
            // ADSBStatus also uses a 2 s limit. While it stays quiet, both the traffic and
            // obstacle warning calculation and the ADS-B error calculation are requested on every
            // pass.
            if (((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.ADSBStatus.LastHeartbeat).TotalSeconds > 2)
            {
                if (CurrentStatus.ADSBStatus.HeartBeating == true)
                {
                    // One-time step per loss: HeartBeating goes false and the ADS-B diagnostics
                    // view is marked, with no log entry for this device.
                    CurrentStatus.ADSBStatus.HeartBeating = false;
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsADSB.SetViewNeedsUpdate();
                }
                // Requesting the warning calculation when traffic data stops lets warnings be
                // recomputed without fresh contacts; the contact ageing further down removes the
                // old ones.
                functionsToRun.RunADSB_and_ObstacleWarningCalculation = true;
                functionsToRun.RunADSBErrorCalculation = true;
            }
            // While a dimming reversion is pending, the screen control view is marked for refresh
            // on every pass, including the pass that ends the reversion.
            if (CurrentStatus.InDisplayDimmingReversion)
            {
                // Reverts after more than 10 s from DisplayDimmingReversionStartTime. Example:
                // with a start of 12:00:00.000, a pass at 12:00:10.000 keeps waiting, and a pass
                // at 12:00:10.001 restores the saved level.
                if (((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.DisplayDimmingReversionStartTime).TotalSeconds > 10)
                {
                    // The pending flag is cleared first, so the restore below happens exactly once
                    // per reversion.
                    CurrentStatus.InDisplayDimmingReversion = false;
                    // DisplayDimming.Value takes ReversionDisplayDimmming, the level held for the
                    // revert.
                    CurrentStatus.DisplayDimming.Value = CurrentStatus.ReversionDisplayDimmming;
                    // The status change marks the new dimming value as changed; the value itself
                    // is applied wherever StatusChanges is acted on, not in this method.
                    CurrentStatus.StatusChanges.SetDisplayDimming.SetStatusChange();
                }
                // Marked whether or not the reversion ended on this pass, so the screen control
                // view shows the state while it is pending.
                CurrentStatus.ViewsNeedsUpdate.DisplayScreenControl.SetViewNeedsUpdate();
            }
            //Clear Out Old ADSB Contacts
            List<Guid> removeGuids = new List<Guid>();
            // Traffic contacts are aged out in two phases: keys are collected here and removed in
            // a later loop, so the collection is never modified while it is being enumerated,
            // which standard .NET collections reject with an exception.
            foreach (KeyValuePair<Guid, ADSBContact> kv in CurrentStatus.ADSBContactList)
            {
                // Only the value is inspected; the key is kept so the removal loop can find the
                // same entry again.
                ADSBContact adsbContact = kv.Value;
                // Contacts flagged TestContact never age out. Others go once ReceptionTime plus 15
                // s is strictly earlier than now: received at 12:00:00.000, the contact is kept at
                // 12:00:15.000 and removed at 12:00:15.001. ReceptionTime must share the
                // UtcNow-plus-offset base for this window to be 15 s.
                if (!adsbContact.TestContact && (adsbContact.ReceptionTime).AddSeconds(15) < DateTime.UtcNow + CurrentStatus.UTCOffset)
                {
                    // The key is only queued here; nothing is removed until enumeration has
                    // finished.
                    removeGuids.Add(kv.Key);
                }
            }
            // Independently of any removals, the warning calculation is requested when more than 1
            // s has passed since LastADSBObstacleWarningCalculation. This method only reads that
            // stamp, so the request repeats on each pass until it is updated.
            if (((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.LastADSBObstacleWarningCalculation).TotalSeconds > 1)
            {
                functionsToRun.RunADSB_and_ObstacleWarningCalculation = true;
            }
            // Runs once per expired key; with no expired contacts this loop does nothing and the
            // warning request depends only on the timers above.
            foreach (Guid removeGuid in removeGuids)
            {
                // The warning manager is told first, while the contact can still be looked up by
                // key; swapping this line with the next would make the indexer fail, because the
                // key would already be gone.
                CurrentStatus.warningManager.RemoveWarningContact(CurrentStatus.ADSBContactList[removeGuid]);
                // Removing by key afterwards keeps the contact list and the warning manager
                // consistent for each aged-out contact.
                CurrentStatus.ADSBContactList.Remove(removeGuid);
                // Any removal forces a warning calculation on this pass, even when the 1 s timer
                // above has not yet expired.
                functionsToRun.RunADSB_and_ObstacleWarningCalculation = true;
            }


            // FalconuPStatus uses a 4 s limit. The liquid flow re-enable further down requires
            // FalconuPStatus.HeartBeating, so once this block clears it, those enable commands
            // stop as well.
            if (((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.FalconuPStatus.LastHeartbeat).TotalSeconds > 4)
            {
                // One-time step per loss: a lost-heartbeat status log is written, HeartBeating
                // goes false, the I2C status is reset and the CPU diagnostics view is marked.
                if (CurrentStatus.FalconuPStatus.HeartBeating == true)
                {
                    _loggingService.SaveStatusLog("ADSB", "Lost Heartbeat");
                    CurrentStatus.FalconuPStatus.HeartBeating = false;
                    // ResetI2CStatus is called only on the first quiet pass, so the I2C status is
                    // reset once per loss and not on every pass.
                    CurrentStatus.FalconuPStatus.ResetI2CStatus();
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsCPU.SetViewNeedsUpdate();
                }
                // Requested on every quiet pass, so the processor error state is recalculated for
                // as long as it stays silent.
                functionsToRun.RunFalconuPErrors = true;
            }
            //Novatel
            if (((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.GIUStatus.LastHeartbeat).TotalSeconds > 3)
            {
                // GIUStatus uses a 3 s limit. The first quiet pass logs the loss and clears the
                // receiver's reported state; later quiet passes only request the GPS error
                // calculation.
                if (CurrentStatus.GIUStatus.HeartBeating == true)
                {
                    _loggingService.SaveStatusLog("GIU", "Lost Heartbeat");
                    CurrentStatus.GIUStatus.HeartBeating = false;
                    // Clearing SBASLogReceived, TrackSVLogReceived and ElevLogReceived means each
                    // of those logs has to arrive again before it counts as received; the
                    // satellite report handling below sets TrackSVLogReceived again only when a
                    // non-empty report completes.
                    CurrentStatus.GIUStatus.SBASLogReceived = false;
                    CurrentStatus.GIUStatus.TrackSVLogReceived = false;
                    CurrentStatus.GIUStatus.ElevLogReceived = false;
                    // Both GPS good flags are dropped together, so neither reads as good after the
                    // receiver goes quiet.
                    CurrentStatus.GIUStatus.GPS1Good = false;
                    CurrentStatus.GIUStatus.GPS2Good = false;
                    // The firmware version is reset so it has to be reported again after the link
                    // returns.
                    CurrentStatus.GIUStatus.FirmwareVersionInfo.Reset();
                    // Three views are marked once on the loss: GPS diagnostics, mapping GPS setup
                    // and advanced settings.
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsGPS.SetViewNeedsUpdate();
                    CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                    CurrentStatus.ViewsNeedsUpdate.AdvancedSettings.SetViewNeedsUpdate();
                }
                // Requested on every quiet pass. The two AIMMS blocks further down request the
                // same GPS error calculation when they go quiet.
                functionsToRun.RunGPSErrorCalculation = true;
            }
            //Make sure we don't get half a track SV
            if (CurrentStatus.GIUStatus.TrackSVLogIncoming && ((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.GIUStatus.StartTrackSVLog).TotalSeconds > 2)
            {
                // A tracking report whose StartTrackSVLog is more than 2 s old is closed here and
                // whatever has arrived is used. Example: a report started at 12:00:00.000 is
                // closed by the first pass after 12:00:02.000. Returning the command state to
                // ReadyForCommand lets the next receiver command go out.
                CurrentStatus.GIUStatus.NovatelCommandState = E_GIUNovatelCommandState.ReadyForCommand;
                // Clearing the incoming flag makes this block run once per report; without it, the
                // report would be re-applied on every pass.
                CurrentStatus.GIUStatus.TrackSVLogIncoming = false;
                // An empty TrackSVDataList leaves every satellite condition and TrackSVLogReceived
                // as they were; only a non-empty list resets and re-applies them. The list is only
                // read here.
                if (CurrentStatus.GIUStatus.TrackSVDataList.Count > 0)
                {
                    // Every satellite slot is reset before the report is applied, so a satellite
                    // missing from the list ends up at its reset value instead of keeping the
                    // previous report's condition.
                    CurrentStatus.GIUStatus.TrackSVLogReceived = true;
                    //Clear out all the TrackSV GPS
                    CurrentStatus.GIUStatus.TrackSVConditionGPSPRN1 = E_TrackSVCondition.NotReported;
                    // GPS slots cover PRN 1 to 32, 32 in all, and reset to NotReported.
                    CurrentStatus.GIUStatus.TrackSVConditionGPSPRN2 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGPSPRN3 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGPSPRN4 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGPSPRN5 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGPSPRN6 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGPSPRN7 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGPSPRN8 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGPSPRN9 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGPSPRN10 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGPSPRN11 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGPSPRN12 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGPSPRN13 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGPSPRN14 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGPSPRN15 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGPSPRN16 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGPSPRN17 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGPSPRN18 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGPSPRN19 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGPSPRN20 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGPSPRN21 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGPSPRN22 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGPSPRN23 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGPSPRN24 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGPSPRN25 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGPSPRN26 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGPSPRN27 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGPSPRN28 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGPSPRN29 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGPSPRN30 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGPSPRN31 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGPSPRN32 = E_TrackSVCondition.NotReported;

                    //Clear out all the TrackSV Galileo
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN1 = E_TrackSVCondition.NotReported;
                    // Galileo slots cover PRN 1 to 36 and reset to NotReported.
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN2 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN3 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN4 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN5 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN6 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN7 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN8 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN9 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN10 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN11 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN12 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN13 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN14 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN15 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN16 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN17 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN18 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN19 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN20 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN21 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN22 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN23 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN24 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN25 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN26 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN27 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN28 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN29 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN30 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN31 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN32 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN33 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN34 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN35 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN36 = E_TrackSVCondition.NotReported;

                    //Clear out all the TrackSV SBAS
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN120 = E_TrackSVCondition.NotTracked;
                    // SBAS slots cover PRN 120 to 158, 39 in all, and reset to NotTracked, unlike
                    // the other constellations here, which reset to NotReported; an SBAS satellite
                    // absent from the report therefore reads NotTracked.
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN121 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN122 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN123 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN124 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN125 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN126 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN127 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN128 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN129 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN130 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN131 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN132 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN133 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN134 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN135 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN136 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN137 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN138 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN139 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN140 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN141 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN142 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN143 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN144 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN145 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN146 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN147 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN148 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN149 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN150 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN151 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN152 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN153 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN154 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN155 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN156 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN157 = E_TrackSVCondition.NotTracked;
                    CurrentStatus.GIUStatus.TrackSVConditionSBASPRN158 = E_TrackSVCondition.NotTracked;

                    //Clear out all the TrackSV GLONASS
                    CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN38 = E_TrackSVCondition.NotReported;
                    // GLONASS slots are numbered 38 to 61, 24 in all, rather than starting at 1,
                    // and reset to NotReported.
                    CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN39 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN40 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN41 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN42 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN43 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN44 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN45 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN46 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN47 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN48 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN49 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN50 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN51 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN52 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN53 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN54 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN55 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN56 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN57 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN58 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN59 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN60 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN61 = E_TrackSVCondition.NotReported;

                    //Clear out all the TrackSV QZSS
                    CurrentStatus.GIUStatus.TrackSVConditionQZSSPRN193 = E_TrackSVCondition.NotReported;
                    // QZSS slots are numbered 193 to 202, 10 in all, and reset to NotReported.
                    CurrentStatus.GIUStatus.TrackSVConditionQZSSPRN194 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionQZSSPRN195 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionQZSSPRN196 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionQZSSPRN197 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionQZSSPRN198 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionQZSSPRN199 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionQZSSPRN200 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionQZSSPRN201 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionQZSSPRN202 = E_TrackSVCondition.NotReported;

                    //Clear out all the TrackSV BeiDou
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN1 = E_TrackSVCondition.NotReported;
                    // BeiDou slots cover PRN 1 to 63, the largest block here, and reset to
                    // NotReported.
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN2 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN3 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN4 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN5 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN6 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN7 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN8 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN9 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN10 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN11 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN12 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN13 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN14 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN15 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN16 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN17 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN18 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN19 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN20 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN21 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN22 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN23 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN24 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN25 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN26 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN27 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN28 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN29 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN30 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN31 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN32 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN33 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN34 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN35 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN36 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN37 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN38 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN39 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN40 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN41 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN42 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN43 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN44 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN45 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN46 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN47 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN48 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN49 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN50 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN51 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN52 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN53 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN54 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN55 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN56 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN57 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN58 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN59 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN60 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN61 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN62 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN63 = E_TrackSVCondition.NotReported;

                    //Clear out all the TrackSV NAVIC
                    CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN1 = E_TrackSVCondition.NotReported;
                    // NAVIC slots cover PRN 1 to 14 and reset to NotReported.
                    CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN2 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN3 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN4 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN5 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN6 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN7 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN8 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN9 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN10 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN11 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN12 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN13 = E_TrackSVCondition.NotReported;
                    CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN14 = E_TrackSVCondition.NotReported;

                    // Set to true when the report holds 20 or more entries: 19 entries give false
                    // and 20 give true. It is recomputed only when a non-empty report closes, so
                    // an empty report leaves the previous value.
                    CurrentStatus.GIUStatus.TrackSVDataListPossibleOverflow = CurrentStatus.GIUStatus.TrackSVDataList.Count >= 20;
                    // Items are applied in list order, so when two items touch the same slot the
                    // later one wins. Example: GPS PRN 0 followed by GPS PRN 5 sets every GPS slot
                    // and then overwrites slot 5; PRN 5 followed by PRN 0 leaves slot 5 with the
                    // PRN 0 condition.
                    foreach (var item in CurrentStatus.GIUStatus.TrackSVDataList)
                    {
                        // Every item is logged with its system, PRN and condition, including items
                        // whose system or PRN matches no slot and is otherwise ignored.
                        _loggingService.SaveStatusLog("GIU", "TrackSVRx", item.System.ToString(), item.PRN.ToString(), item.Condition.ToString());
                        // item.System is cast to E_Constellation; a value matching none of the
                        // seven cases below falls through the switch with no effect.
                        switch ((E_Constellation)item.System)
                        {
                            // Each constellation case follows one pattern: PRN 0 applies the
                            // item's condition to every slot of that constellation, a listed PRN
                            // sets its one slot, and any other PRN matches no case and is ignored.
                            case E_Constellation.QZSS:
                                switch (item.PRN)
                                {
                                    case 0:
                                        // The condition is cast through int into
                                        // E_TrackSVCondition, so the two enums must keep matching
                                        // numeric values. An integer with no named member is
                                        // stored as that number without error, since C# enum casts
                                        // do not validate.
                                        CurrentStatus.GIUStatus.TrackSVConditionQZSSPRN193 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionQZSSPRN194 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionQZSSPRN195 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionQZSSPRN196 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionQZSSPRN197 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionQZSSPRN198 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionQZSSPRN199 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionQZSSPRN200 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionQZSSPRN201 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionQZSSPRN202 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    // QZSS items are matched by the same numbers as the slots, 193
                                    // to 202; a QZSS PRN from 1 to 192 sets nothing.
                                    case 193:
                                        CurrentStatus.GIUStatus.TrackSVConditionQZSSPRN193 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 194:
                                        CurrentStatus.GIUStatus.TrackSVConditionQZSSPRN194 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 195:
                                        CurrentStatus.GIUStatus.TrackSVConditionQZSSPRN195 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 196:
                                        CurrentStatus.GIUStatus.TrackSVConditionQZSSPRN196 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 197:
                                        CurrentStatus.GIUStatus.TrackSVConditionQZSSPRN197 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 198:
                                        CurrentStatus.GIUStatus.TrackSVConditionQZSSPRN198 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 199:
                                        CurrentStatus.GIUStatus.TrackSVConditionQZSSPRN199 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 200:
                                        CurrentStatus.GIUStatus.TrackSVConditionQZSSPRN200 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 201:
                                        CurrentStatus.GIUStatus.TrackSVConditionQZSSPRN201 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 202:
                                        CurrentStatus.GIUStatus.TrackSVConditionQZSSPRN202 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                }
                                break;
                            case E_Constellation.GLONASS:
                                switch (item.PRN)
                                {
                                    // PRN 0 writes the item's condition to all 24 GLONASS slots,
                                    // 38 to 61.
                                    case 0:
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN38 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN39 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN40 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN41 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN42 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN43 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN44 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN45 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN46 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN47 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN48 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN49 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN50 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN51 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN52 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN53 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN54 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN55 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN56 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN57 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN58 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN59 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN60 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN61 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    // GLONASS PRNs are matched from 38 upward, so an item with a
                                    // PRN from 1 to 37 matches no case and changes nothing.
                                    case 38:
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN38 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 39:
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN39 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 40:
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN40 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 41:
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN41 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 42:
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN42 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 43:
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN43 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 44:
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN44 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 45:
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN45 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 46:
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN46 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 47:
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN47 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 48:
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN48 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 49:
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN49 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 50:
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN50 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 51:
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN51 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 52:
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN52 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 53:
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN53 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 54:
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN54 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 55:
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN55 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 56:
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN56 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 57:
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN57 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 58:
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN58 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 59:
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN59 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 60:
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN60 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 61:
                                        CurrentStatus.GIUStatus.TrackSVConditionGLONASSPRN61 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                }
                                break;

                            case E_Constellation.GPS:
                                switch (item.PRN)
                                {
                                    // PRN 0 writes the item's condition to all 32 GPS slots.
                                    case 0:
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN1 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN2 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN3 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN4 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN5 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN6 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN7 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN8 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN9 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN10 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN11 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN12 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN13 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN14 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN15 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN16 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN17 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN18 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN19 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN20 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN21 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN22 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN23 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN24 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN25 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN26 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN27 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN28 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN29 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN30 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN31 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN32 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    // GPS PRN n maps directly to slot GPSPRNn; PRN 33 or above
                                    // matches no case.
                                    case 1:
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN1 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 2:
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN2 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 3:
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN3 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 4:
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN4 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 5:
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN5 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 6:
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN6 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 7:
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN7 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 8:
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN8 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 9:
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN9 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 10:
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN10 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 11:
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN11 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 12:
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN12 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 13:
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN13 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 14:
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN14 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 15:
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN15 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 16:
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN16 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 17:
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN17 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 18:
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN18 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 19:
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN19 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 20:
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN20 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 21:
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN21 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 22:
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN22 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 23:
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN23 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 24:
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN24 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 25:
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN25 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 26:
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN26 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 27:
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN27 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 28:
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN28 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 29:
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN29 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 30:
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN30 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 31:
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN31 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 32:
                                        CurrentStatus.GIUStatus.TrackSVConditionGPSPRN32 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                }
                                break;
                            case E_Constellation.Galileo:
                                switch (item.PRN)
                                {
                                    // PRN 0 writes the item's condition to all 36 Galileo slots.
                                    case 0:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN1 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN2 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN3 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN4 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN5 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN6 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN7 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN8 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN9 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN10 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN11 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN12 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN13 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN14 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN15 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN16 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN17 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN18 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN19 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN20 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN21 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN22 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN23 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN24 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN25 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN26 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN27 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN28 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN29 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN30 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN31 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN32 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN33 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN34 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN35 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN36 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    // Galileo PRN n maps to slot GalileoPRNn for n from 1 to 36;
                                    // higher numbers are ignored.
                                    case 1:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN1 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 2:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN2 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 3:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN3 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 4:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN4 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 5:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN5 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 6:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN6 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 7:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN7 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 8:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN8 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 9:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN9 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 10:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN10 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 11:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN11 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 12:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN12 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 13:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN13 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 14:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN14 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 15:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN15 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 16:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN16 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 17:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN17 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 18:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN18 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 19:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN19 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 20:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN20 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 21:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN21 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 22:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN22 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 23:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN23 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 24:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN24 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 25:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN25 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 26:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN26 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 27:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN27 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 28:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN28 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 29:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN29 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 30:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN30 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 31:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN31 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 32:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN32 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 33:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN33 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 34:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN34 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 35:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN35 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 36:
                                        CurrentStatus.GIUStatus.TrackSVConditionGalileoPRN36 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                }
                                break;
                            case E_Constellation.SBAS:
                                switch (item.PRN)
                                {
                                    // PRN 0 writes the reported condition to all 39 SBAS slots,
                                    // 120 to 158, replacing the NotTracked reset value.
                                    case 0:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN120 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN121 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN122 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN123 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN124 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN125 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN126 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN127 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN128 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN129 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN130 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN131 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN132 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN133 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN134 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN135 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN136 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN137 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN138 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN139 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN140 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN141 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN142 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN143 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN144 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN145 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN146 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN147 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN148 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN149 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN150 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN151 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN152 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN153 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN154 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN155 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN156 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN157 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN158 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    // SBAS items are matched only from 120 upward, so a PRN such
                                    // as 1 matches no case.
                                    case 120:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN120 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 121:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN121 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 122:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN122 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 123:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN123 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 124:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN124 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 125:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN125 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 126:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN126 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 127:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN127 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 128:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN128 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 129:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN129 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 130:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN130 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 131:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN131 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 132:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN132 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 133:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN133 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 134:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN134 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 135:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN135 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 136:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN136 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 137:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN137 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 138:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN138 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 139:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN139 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 140:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN140 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 141:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN141 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 142:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN142 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 143:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN143 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 144:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN144 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 145:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN145 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 146:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN146 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 147:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN147 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 148:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN148 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 149:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN149 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 150:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN150 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 151:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN151 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 152:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN152 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 153:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN153 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 154:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN154 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 155:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN155 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 156:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN156 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 157:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN157 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 158:
                                        CurrentStatus.GIUStatus.TrackSVConditionSBASPRN158 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                }
                                break;
                            case E_Constellation.BeiDou:
                                switch (item.PRN)
                                {
                                    // PRN 0 writes the item's condition to all 63 BeiDou slots.
                                    case 0:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN1 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN2 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN3 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN4 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN5 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN6 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN7 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN8 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN9 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN10 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN11 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN12 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN13 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN14 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN15 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN16 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN17 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN18 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN19 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN20 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN21 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN22 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN23 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN24 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN25 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN26 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN27 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN28 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN29 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN30 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN31 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN32 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN33 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN34 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN35 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN36 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN37 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN38 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN39 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN40 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN41 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN42 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN43 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN44 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN45 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN46 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN47 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN48 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN49 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN50 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN51 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN52 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN53 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN54 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN55 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN56 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN57 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN58 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN59 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN60 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN61 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN62 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN63 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    // BeiDou PRN n maps to slot BeiDouPRNn for n from 1 to 63; 64
                                    // and above are ignored.
                                    case 1:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN1 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 2:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN2 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 3:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN3 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 4:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN4 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 5:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN5 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 6:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN6 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 7:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN7 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 8:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN8 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 9:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN9 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 10:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN10 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 11:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN11 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 12:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN12 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 13:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN13 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 14:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN14 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 15:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN15 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 16:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN16 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 17:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN17 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 18:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN18 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 19:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN19 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 20:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN20 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 21:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN21 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 22:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN22 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 23:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN23 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 24:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN24 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 25:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN25 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 26:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN26 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 27:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN27 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 28:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN28 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 29:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN29 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 30:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN30 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 31:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN31 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 32:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN32 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 33:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN33 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 34:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN34 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 35:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN35 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 36:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN36 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 37:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN37 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 38:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN38 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 39:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN39 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 40:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN40 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 41:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN41 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 42:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN42 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 43:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN43 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 44:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN44 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 45:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN45 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 46:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN46 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 47:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN47 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 48:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN48 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 49:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN49 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 50:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN50 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 51:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN51 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 52:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN52 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 53:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN53 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 54:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN54 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 55:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN55 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 56:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN56 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 57:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN57 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 58:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN58 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 59:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN59 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 60:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN60 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 61:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN61 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 62:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN62 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 63:
                                        CurrentStatus.GIUStatus.TrackSVConditionBeiDouPRN63 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                }
                                break;
                            case E_Constellation.NAVIC:
                                switch (item.PRN)
                                {
                                    // PRN 0 writes the item's condition to all 14 NAVIC slots.
                                    case 0:
                                        CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN1 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN2 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN3 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN4 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN5 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN6 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN7 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN8 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN9 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN10 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN11 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN12 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN13 = (E_TrackSVCondition)(int)item.Condition;
                                        CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN14 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    // NAVIC PRN n maps to slot NAVICPRNn for n from 1 to 14; PRN
                                    // 15 and above are ignored.
                                    case 1:
                                        CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN1 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 2:
                                        CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN2 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 3:
                                        CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN3 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 4:
                                        CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN4 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 5:
                                        CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN5 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 6:
                                        CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN6 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 7:
                                        CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN7 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 8:
                                        CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN8 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 9:
                                        CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN9 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 10:
                                        CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN10 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 11:
                                        CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN11 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 12:
                                        CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN12 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 13:
                                        CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN13 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                    case 14:
                                        CurrentStatus.GIUStatus.TrackSVConditionNAVICPRN14 = (E_TrackSVCondition)(int)item.Condition;
                                        break;
                                }
                                break;
                        }
                    }
                }
            }

            //Lightbar
            if (((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.LightbarStatus.LastHeartbeat).TotalSeconds > 7)
            {
                // The lightbar uses the longest limit here, more than 7 s. A running LED test is
                // forced Off on any quiet pass where it is not already Off, independently of the
                // HeartBeating guard below.
                if (CurrentStatus.LightbarStatus.LEDTestState != E_LEDTestState.Off)
                {
                    CurrentStatus.LightbarStatus.LEDTestState = E_LEDTestState.Off;
                    // Publishing true on ApplicationMenuEnabledCommand accompanies the forced
                    // stop, so the menu enable is sent once per test that is cut short by the lost
                    // link.
                    _eventAggregator.GetEvent<ApplicationMenuEnabledCommand>().Publish(true);
                }
                // One-time step per loss: a lost-heartbeat status log is written, HeartBeating is
                // cleared and the lightbar diagnostics view is marked.
                if (CurrentStatus.LightbarStatus.HeartBeating == true)
                {
                    _loggingService.SaveStatusLog("Lightbar", "Lost Heartbeat");
                    CurrentStatus.LightbarStatus.HeartBeating = false;
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsLightbar.SetViewNeedsUpdate();
                }
                // Requested on every quiet pass.
                functionsToRun.RunLightbarErrorCalculation = true;
            }

            //Check Display
            if (((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.FalconDisplayStatus.LastHeartbeat).TotalSeconds > 5)
            {
                // FalconDisplayStatus uses a 5 s limit. Its HeartBeating flag also steers the CAN
                // enable sends in the memory write blocks further down: once this block clears it,
                // those blocks send CAN_Enable without comparing the display firmware.
                if (CurrentStatus.FalconDisplayStatus.HeartBeating == true)
                {
                    _loggingService.SaveStatusLog("Display", "Lost Heartbeat");
                    CurrentStatus.FalconDisplayStatus.HeartBeating = false;
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsDisplay.SetViewNeedsUpdate();
                }
                // Requested on every quiet pass.
                functionsToRun.RunDisplayErrorCalculation = true;
            }

            //Check Flow Controller
            if (CurrentStatus.TLElectricGateStatus.HeartBeating >= E_TLEGHeartbeatingStatus.Heartbeating)
            {
                // The electric gate is monitored only when HeartBeating is at or above
                // E_TLEGHeartbeatingStatus.Heartbeating, which relies on the enum's numeric order;
                // lower states skip the timeout test entirely and request no error calculation.
                if (((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.TLElectricGateStatus.LastHeartbeat).TotalSeconds > 2)
                {
                    // The reset runs only when the state equals Heartbeating exactly; states
                    // ordered above it still get the error calculation below but not the reset.
                    if (CurrentStatus.TLElectricGateStatus.HeartBeating == E_TLEGHeartbeatingStatus.Heartbeating)
                    {
                        _loggingService.SaveStatusLog("TLEG", "Lost Heartbeat");
                        // After ResetValues, SentFirstReset is cleared as well, three views are
                        // marked, and a gate update is requested on this pass.
                        CurrentStatus.TLElectricGateStatus.ResetValues();
                        CurrentStatus.TLElectricGateStatus.SentFirstReset = false;
                        CurrentStatus.ViewsNeedsUpdate.DiagnosticsFlowController.SetViewNeedsUpdate();
                        CurrentStatus.ViewsNeedsUpdate.DevicesElectricGateSetup.SetViewNeedsUpdate();
                        CurrentStatus.ViewsNeedsUpdate.QuickSettings.SetViewNeedsUpdate();
                        // This gate update request is made only on the pass that performs the
                        // reset.
                        functionsToRun.RunUpdateTLElectricGate = true;
                    }
                    // Requested on every quiet pass while the state is at or above Heartbeating.
                    functionsToRun.RunFLowControlErrorCalculation = true;
                }
            }
            // Re-enables the liquid flow controller while it is quiet. All four conditions must
            // hold: FalconuPStatus heartbeating, flow mode Liquid, controller FalconLiquid, and
            // more than 0.5 s since the controller's LastHeartBeat. If FalconuPStatus timed out
            // above, this block is skipped, so enable commands stop with it.
            if (CurrentStatus.FalconuPStatus.HeartBeating && 
                ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid &&
                ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.FalconLiquid &&
                ((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.FalconLiquidStatus.LastHeartBeat).TotalSeconds > 0.5)
            {
                // Enable commands are limited to one per more than 1 s. With LastEnableSet
                // 12:00:00.000, a pass at 12:00:00.800 sends nothing and one at 12:00:01.100
                // sends.
                if (((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.FalconLiquidStatus.LastEnableSet).TotalSeconds > 1)
                {
                    _loggingService.SaveStatusLog("FalconFlow", "Enabling");
                    // The stamp is written before the send, so even if the send has no effect the
                    // next attempt still waits more than a full second.
                    CurrentStatus.FalconLiquidStatus.LastEnableSet = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    _canMessageService.FalconFlowControlEnable(true);
                }
                // This one-time step only logs and clears HeartBeating; no view is marked and no
                // error calculation is requested for this controller here.
                if (CurrentStatus.FalconLiquidStatus.HeartBeating == true)
                {
                    _loggingService.SaveStatusLog("FalconFlow", "Lost Heartbeat");
                    CurrentStatus.FalconLiquidStatus.HeartBeating = false;
                }
            }
            // IntelliFlowStatus uses a 7 s limit; the flow control error calculation is requested
            // on every quiet pass.
            if (((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.IntelliFlowStatus.LastHeartbeat).TotalSeconds > 7)
            {
                if (CurrentStatus.IntelliFlowStatus.HeartBeating == true)
                {
                    _loggingService.SaveStatusLog("IF3", "Lost Heartbeat");
                    // On the first quiet pass the attached controller type returns to Unknown and
                    // HeartBeating is cleared.
                    CurrentStatus.IntelliFlowStatus.ConnectedCANIFType = E_FentenorFlowControllerAttachedToCAN.Unknown;
                    CurrentStatus.IntelliFlowStatus.HeartBeating = false;
                    // The periodic profile requests to the controller are disabled on the first
                    // quiet pass; this method does not re-enable them.
                    _canMessageService.FlowControlRequestHardwareProfile.Disable();
                    _canMessageService.FlowControlRequestGateCalibrationHealthProfile.Disable();
                    _canMessageService.FlowControlRequestHardwareProfile.Disable();
                    // The flow controller diagnostics and quick settings views are marked once per
                    // loss.
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsFlowController.SetViewNeedsUpdate();
                    CurrentStatus.ViewsNeedsUpdate.QuickSettings.SetViewNeedsUpdate();
                }
                functionsToRun.RunFLowControlErrorCalculation = true;
            }
            // LegacyIntelliFlowStatus uses a 4 s limit. Reset is called on the first quiet pass,
            // three views are marked, and the loss is logged after them.
            if (((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.LegacyIntelliFlowStatus.LastHeartbeat).TotalSeconds > 4)
            {
                if (CurrentStatus.LegacyIntelliFlowStatus.HeartBeating == true)
                {
                    CurrentStatus.LegacyIntelliFlowStatus.Reset();
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsFlowController.SetViewNeedsUpdate();
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsVersions.SetViewNeedsUpdate();
                    CurrentStatus.ViewsNeedsUpdate.QuickSettings.SetViewNeedsUpdate();
                    _loggingService.SaveStatusLog("IF", "Lost Heartbeat");
                }
                // Several flow controller blocks raise the same RunFLowControlErrorCalculation
                // request; any one of them staying quiet is enough for it to be requested on this
                // pass.
                functionsToRun.RunFLowControlErrorCalculation = true;
            }
            // AirRepairGateStatus uses a 4 s limit, with Reset on the first quiet pass.
            if (((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.AirRepairGateStatus.LastHeartbeat).TotalSeconds > 4)
            {
                if (CurrentStatus.AirRepairGateStatus.HeartBeating == true)
                {
                    CurrentStatus.AirRepairGateStatus.Reset();
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsFlowController.SetViewNeedsUpdate();
                    CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlDryGate.SetViewNeedsUpdate();
                    CurrentStatus.ViewsNeedsUpdate.QuickSettings.SetViewNeedsUpdate();
                    CurrentStatus.ViewsNeedsUpdate.QuickSettings.SetViewNeedsUpdate();
                    // Along with the view marks, a gate update is requested on the pass that
                    // performs the reset.
                    functionsToRun.RunUpdateARGate = true;
                    _loggingService.SaveStatusLog("ARGate", "Lost Heartbeat");
                }
                functionsToRun.RunFLowControlErrorCalculation = true;
            }
            // TranslandFireIIData uses a 4 s limit; the first quiet pass resets it and marks the
            // flow controller, fire control and quick settings views.
            if (((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.TranslandFireIIData.LastHeartbeat).TotalSeconds > 4)
            {
                if (CurrentStatus.TranslandFireIIData.HeartBeating == true)
                {
                    CurrentStatus.TranslandFireIIData.Reset();
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsFlowController.SetViewNeedsUpdate();
                    CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlFire.SetViewNeedsUpdate();
                    CurrentStatus.ViewsNeedsUpdate.QuickSettings.SetViewNeedsUpdate();
                    _loggingService.SaveStatusLog("Transland Fire II", "Lost Heartbeat");
                }
                functionsToRun.RunFLowControlErrorCalculation = true;
            }
            // A flight display tracking refresh is requested when more than 500 ms have passed
            // since LastFlightDisplayUpdate. This method only reads that stamp, so the request
            // repeats on every pass until it is updated.
            if (((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.LastFlightDisplayUpdate).TotalMilliseconds > 500)
            {
                CurrentStatus.ViewsNeedsUpdate.FlightDisplayTracking.SetViewNeedsUpdate();
            }
            //AIMMS CPS
            if (((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.AIMMSCPSStatus.LastHeartbeat).TotalSeconds > 2)
            {
                // AIMMSCPSStatus uses a 2 s limit. Setting both read pointers to -1 cancels any
                // pending memory read, because the retry blocks below act only on pointers greater
                // than -1.
                if (CurrentStatus.AIMMSCPSStatus.HeartBeating == true)
                {
                    CurrentStatus.AIMMSCPSStatus.MemorySectionAReadPointer = -1;
                    // Both section-received flags go false as well, so each memory section has to
                    // be read again after the link returns.
                    CurrentStatus.AIMMSCPSStatus.MemorySectionAReceived = false;
                    CurrentStatus.AIMMSCPSStatus.MemorySectionBReadPointer = -1;
                    CurrentStatus.AIMMSCPSStatus.MemorySectionBReceived = false;
                    CurrentStatus.AIMMSCPSStatus.HeartBeating = false;
                    // ReceivedStatus is cleared together with HeartBeating, so the unit's status
                    // also has to be received again.
                    CurrentStatus.AIMMSCPSStatus.ReceivedStatus = false;
                    _loggingService.SaveStatusLog("CPS", "Lost Heartbeat");
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsGPS.SetViewNeedsUpdate();
                    CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                    CurrentStatus.ViewsNeedsUpdate.AdvancedSettings.SetViewNeedsUpdate();
                }
                // Requested on every quiet pass.
                functionsToRun.RunGPSErrorCalculation = true;
            }
            // Retries a pending section A read when more than 2 s have passed since
            // MemorySectionAReadRequestStart, asking again for the block at the current read
            // pointer. A pointer of -1 means no read is pending.
            if (CurrentStatus.AIMMSCPSStatus.MemorySectionAReadPointer > -1 && ((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.AIMMSCPSStatus.MemorySectionAReadRequestStart).TotalSeconds > 2)
            {
                // The section A pointer is narrowed to a byte, so it has to lie between 0 and 255
                // to be sent unchanged; the section B request below takes its pointer as it is.
                _canMessageService.ElvonorRequestCPSFlashAMemory((byte)CurrentStatus.AIMMSCPSStatus.MemorySectionAReadPointer);
            }
            // Same 2 s retry rule for section B, measured from MemorySectionBReadRequestStart.
            if (CurrentStatus.AIMMSCPSStatus.MemorySectionBReadPointer > -1 && ((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.AIMMSCPSStatus.MemorySectionBReadRequestStart).TotalSeconds > 2)
            {
                _canMessageService.ElvonorRequestCPSFlashBMemory(CurrentStatus.AIMMSCPSStatus.MemorySectionBReadPointer);
            }
            // A section A write pointer above -1 whose MemorySectionAWriteRequestStart is more
            // than 2 s old is closed out here: CAN_Enabled is set true, the enable is sent when
            // required, and the pointer returns to -1.
            if (CurrentStatus.AIMMSCPSStatus.MemorySectionAWritePointer > -1 && ((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.AIMMSCPSStatus.MemorySectionAWriteRequestStart).TotalSeconds > 2)
            {
                // CurrentStatus.CAN_Enabled is set to true whether or not the send below happens.
                CurrentStatus.CAN_Enabled = true;
                // CAN_Enable is sent when the display is not heartbeating, or when it is and its
                // firmware compares greater than VersionData.DisplayFirmware.VersionInfoList[0]; a
                // heartbeating display whose firmware compares equal or lower gets no send.
                if (CurrentStatus.FalconDisplayStatus.HeartBeating == true)
                {
                    //display is F5.3 or above just stop sending this if display is not F5.3 then need to send it
                    if (CurrentStatus.FalconDisplayStatus.FirmwareVersionInfo.Compare(VersionData.DisplayFirmware.VersionInfoList[0]) > 0)
                    {
                        _canMessageService.CAN_Enable(CurrentStatus.CAN_Enabled);
                    }
                }
                else
                {
                    // With no display heartbeat, the firmware version cannot be relied on, so the
                    // enable is always sent on this branch.
                    _canMessageService.CAN_Enable(CurrentStatus.CAN_Enabled);
                }
                // Resetting the pointer to -1 is what makes this a single action per write;
                // leaving it set would resend on every pass.
                CurrentStatus.AIMMSCPSStatus.MemorySectionAWritePointer = -1;
            }
            // The section B write is closed out by the same steps as section A, timed from
            // MemorySectionBWriteRequestStart.
            if (CurrentStatus.AIMMSCPSStatus.MemorySectionBWritePointer > -1 && ((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.AIMMSCPSStatus.MemorySectionBWriteRequestStart).TotalSeconds > 2)
            {
                CurrentStatus.CAN_Enabled = true;
                if (CurrentStatus.FalconDisplayStatus.HeartBeating == true)
                {
                    //display is F5.3 or above just stop sending this if display is not F5.3 then need to send it
                    if (CurrentStatus.FalconDisplayStatus.FirmwareVersionInfo.Compare(VersionData.DisplayFirmware.VersionInfoList[0]) > 0)
                    {
                        _canMessageService.CAN_Enable(CurrentStatus.CAN_Enabled);
                    }
                }
                else
                {
                    _canMessageService.CAN_Enable(CurrentStatus.CAN_Enabled);
                }
                // Returns the section B write pointer to -1, so this close-out runs once.
                CurrentStatus.AIMMSCPSStatus.MemorySectionBWritePointer = -1;
            }

            //AIMMS IRS
            if (((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.AIMMSIRSStatus.LastHeartbeat).TotalSeconds > 2)
            {
                // AIMMSIRSStatus mirrors the CPS handling above with the same 2 s limits, the same
                // -1 pointer convention and the same CAN enable rule; only the request methods and
                // the log label differ.
                if (CurrentStatus.AIMMSIRSStatus.HeartBeating == true)
                {
                    CurrentStatus.AIMMSIRSStatus.MemorySectionAReadPointer = -1;
                    CurrentStatus.AIMMSIRSStatus.MemorySectionAReceived = false;
                    CurrentStatus.AIMMSIRSStatus.MemorySectionBReadPointer = -1;
                    CurrentStatus.AIMMSIRSStatus.MemorySectionBReceived = false;
                    CurrentStatus.AIMMSIRSStatus.HeartBeating = false;
                    CurrentStatus.AIMMSIRSStatus.ReceivedStatus = false;
                    _loggingService.SaveStatusLog("IRS", "Lost Heartbeat");
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsGPS.SetViewNeedsUpdate();
                    CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                    CurrentStatus.ViewsNeedsUpdate.AdvancedSettings.SetViewNeedsUpdate();
                }
                // Requested on every quiet pass; the CPS and IRS blocks and the receiver block all
                // feed the same GPS error calculation.
                functionsToRun.RunGPSErrorCalculation = true;
            }
            // Pending IRS section A reads are re-requested after more than 2 s, with the pointer
            // narrowed to a byte as for the CPS.
            if (CurrentStatus.AIMMSIRSStatus.MemorySectionAReadPointer > -1 && ((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.AIMMSIRSStatus.MemorySectionAReadRequestStart).TotalSeconds > 2)
            {
                _canMessageService.ElvonorRequestIRSFlashAMemory((byte)CurrentStatus.AIMMSIRSStatus.MemorySectionAReadPointer);
            }
            // Pending IRS section B reads are re-requested after more than 2 s, with the pointer
            // passed as it is.
            if (CurrentStatus.AIMMSIRSStatus.MemorySectionBReadPointer > -1 && ((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.AIMMSIRSStatus.MemorySectionBReadRequestStart).TotalSeconds > 2)
            {
                _canMessageService.ElvonorRequestIRSFlashBMemory(CurrentStatus.AIMMSIRSStatus.MemorySectionBReadPointer);
            }
            // An IRS section A write is closed out after more than 2 s, with the same display
            // firmware test deciding whether CAN_Enable is sent.
            if (CurrentStatus.AIMMSIRSStatus.MemorySectionAWritePointer > -1 && ((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.AIMMSIRSStatus.MemorySectionAWriteRequestStart).TotalSeconds > 2)
            {
                CurrentStatus.CAN_Enabled = true;
                if (CurrentStatus.FalconDisplayStatus.HeartBeating == true)
                {
                    //display is F5.3 or above just stop sending this if display is not F5.3 then need to send it
                    if (CurrentStatus.FalconDisplayStatus.FirmwareVersionInfo.Compare(VersionData.DisplayFirmware.VersionInfoList[0]) > 0)
                    {
                        _canMessageService.CAN_Enable(CurrentStatus.CAN_Enabled);
                    }
                }
                else
                {
                    _canMessageService.CAN_Enable(CurrentStatus.CAN_Enabled);
                }
                // Returns the IRS section A write pointer to -1, so this close-out runs once per
                // write.
                CurrentStatus.AIMMSIRSStatus.MemorySectionAWritePointer = -1;
            }
            // An IRS section B write is closed out the same way.
            if (CurrentStatus.AIMMSIRSStatus.MemorySectionBWritePointer > -1 && ((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.AIMMSIRSStatus.MemorySectionBWriteRequestStart).TotalSeconds > 2)
            {
                CurrentStatus.CAN_Enabled = true;
                if (CurrentStatus.FalconDisplayStatus.HeartBeating == true)
                {
                    //display is F5.3 or above just stop sending this if display is not F5.3 then need to send it
                    if (CurrentStatus.FalconDisplayStatus.FirmwareVersionInfo.Compare(VersionData.DisplayFirmware.VersionInfoList[0]) > 0)
                    {
                        _canMessageService.CAN_Enable(CurrentStatus.CAN_Enabled);
                    }
                }
                else
                {
                    _canMessageService.CAN_Enable(CurrentStatus.CAN_Enabled);
                }
                // Returns the IRS section B write pointer to -1.
                CurrentStatus.AIMMSIRSStatus.MemorySectionBWritePointer = -1;
            }

            //AIMMS Heartbeat
            if (((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.AIMMSData.LastAIMMSAircraftStatus).TotalSeconds > 2)
            {
                // The aircraft status and MET streams are tracked separately, each with a 2 s
                // limit; each only logs, clears its own flag and marks DevicesAIMMS once, and
                // neither requests an error calculation.
                if (CurrentStatus.AIMMSData.HeartBeatingAircraftStatus == true)
                {
                    CurrentStatus.AIMMSData.HeartBeatingAircraftStatus = false;
                    _loggingService.SaveStatusLog("AIMMS", "Lost Heartbeat Aircraft Status");
                    CurrentStatus.ViewsNeedsUpdate.DevicesAIMMS.SetViewNeedsUpdate();
                }
            }
            if (((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.AIMMSData.LastAIMMSMET).TotalSeconds > 2)
            {
                // The MET stream is judged on LastAIMMSMET alone, so it can be lost while aircraft
                // status is still arriving, and the other way round.
                if (CurrentStatus.AIMMSData.HeartBeatingMET == true)
                {
                   CurrentStatus.AIMMSData.HeartBeatingMET = false;
                    _loggingService.SaveStatusLog("AIMMS", "Lost Heartbeat MET");
                    CurrentStatus.ViewsNeedsUpdate.DevicesAIMMS.SetViewNeedsUpdate();
                }
            }

            //Micronair
            if (((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.MicronairData.LastRX).TotalSeconds > (DevicesMicronairModel.UpdateRate == E_MicronairUpdateRates.OneSecond ? 3 : 11))
            {
                // The limit follows the configured update rate: 3 s when UpdateRate is OneSecond
                // and 11 s for any other rate. Example: a last receive 4 s ago counts as lost at
                // OneSecond, but at any other rate not until more than 11 s have passed.
                if (CurrentStatus.MicronairData.HeartBeating == true)
                {
                    // This one-time step only logs, clears HeartBeating and marks the device view;
                    // no error calculation is requested here.
                    CurrentStatus.MicronairData.HeartBeating = false;
                    _loggingService.SaveStatusLog("Micronair", "Lost Heartbeat");
                    CurrentStatus.ViewsNeedsUpdate.DevicesMicronair.SetViewNeedsUpdate();
                }
            }
            //60 seconds logs
            if (((DateTime.UtcNow + CurrentStatus.UTCOffset) - LastStatusSave).TotalSeconds > 60)
            {
                // The stamp moves to now before anything is logged, so the summary is written at
                // most once per 60 s; if a log call throws, the next attempt still waits the full
                // minute.
                LastStatusSave = DateTime.UtcNow + CurrentStatus.UTCOffset;
                // When InternetConnectionActive is NotActive, the last internet connection time is
                // logged along with a cloud entry. For any other internet status only the internet
                // entry is written, carrying the literal text "Inactive".
                if (CurrentStatus.CloudStatus.InternetConnectionActive == E_ConnectionStatus.NotActive)
                {
                    _loggingService.SaveStatusLog(APP_FALCON, "Internet Last Connection", CurrentStatus.CloudStatus.InternetConnectionLastConnected.ToString());
                    // For the cloud entry, NotActive logs CloudConnectionLastConnected, and any
                    // other cloud status logs the literal "Inactive".
                    if (CurrentStatus.CloudStatus.CloudConnectionActive == E_ConnectionStatus.NotActive)
                    {
                        _loggingService.SaveStatusLog(APP_FALCON, "Cloud Last Connection", CurrentStatus.CloudStatus.CloudConnectionLastConnected.ToString());
                    }
                    else
                    {
                        _loggingService.SaveStatusLog(APP_FALCON, "Cloud Last Connection", "Inactive");
                    }
                }
                else
                {
                    _loggingService.SaveStatusLog(APP_FALCON, "Internet Last Connection", "Inactive");
                }
                // Four performance figures follow on every 60 s summary regardless of connection
                // status: the maximum and average main routine times, the busy duty cycle and the
                // last polygon intercept pass count.
                _loggingService.SaveStatusLog(APP_FALCON, "Main Routine Max Time", CurrentStatus.SoftwareStatus.MaxMainRoutine_ms.ToString());
                _loggingService.SaveStatusLog(APP_FALCON, "Main Routine Average Time", CurrentStatus.SoftwareStatus.MainRoutineAverageTime().ToString());
                _loggingService.SaveStatusLog(APP_FALCON, "Processing Duty Cycle", CurrentStatus.SoftwareStatus.BusyDutyCycle().ToString());
                _loggingService.SaveStatusLog(APP_FALCON, "Polygon Intercept Cycles", Polygons.LastInterceptCalcsFinalTimesThrough.ToString());
            }
            //Deal with the programming process states that change with the passage of time
            if ((CurrentStatus.SRecLoading.State != E_uPProgrammingState.NoProgrammingStarted) &&
                (CurrentStatus.SRecLoading.State != E_uPProgrammingState.ProgrammingVerified) &&
                (CurrentStatus.SRecLoading.State != E_uPProgrammingState.ReadyToCheckApplication) && 
                (CurrentStatus.SRecLoading.State != E_uPProgrammingState.ReadyToStartApplication) &&
                (((DateTime.UtcNow + CurrentStatus.UTCOffset) - CurrentStatus.SRecLoading.LastCommandTime).TotalMilliseconds > 100))
            {
                //Check for 10 attempts
                if (CurrentStatus.SRecLoading.Attempt >= 10)
                {
                    //We failed after 10 attempts to send commands
                    _loggingService.SaveStatusLog(APP_FALCON, "SRec Programming Failure", CurrentStatus.SRecLoading.State.ToString());
                    // After 10 or more attempts, programming is abandoned: the failing state is
                    // logged first, then the state jumps to ReadyToStartApplication. That state is
                    // excluded by the outer condition, so this block is not entered again until
                    // the state changes.
                    CurrentStatus.SRecLoading.State = E_uPProgrammingState.ReadyToStartApplication;
                    // The state machine runs at once on the new state, not on the next pass.
                    ElvonorProgramMemoryStateMachine();
                }
                else
                {
                    // The outer test lets this block run only when the state is not one of the
                    // four idle or final states and more than 100 ms have passed since
                    // LastCommandTime. Below 10 attempts, each state waiting for an
                    // acknowledgement steps back to the state before it and counts one attempt;
                    // states with no action here still reach the state machine call below.
                    switch (CurrentStatus.SRecLoading.State)
                    {
                        case E_uPProgrammingState.NoProgrammingStarted:
                            break;
                        case E_uPProgrammingState.Ack2WaitingForStartProcedureS0:
                            break;
                        case E_uPProgrammingState.Ack2WaitingForBlockACKOfS0:
                            // The Ack2 block acknowledgement state has its own cap: when this
                            // increment reaches 10, the state moves to
                            // Ack2WaitingForReceivedSRecS0 and the count restarts at 0, so this
                            // path never reaches the failure branch above. Example: Attempt 9
                            // becomes 10 and is then reset to 0 along with the new state.
                            CurrentStatus.SRecLoading.State = E_uPProgrammingState.Ack2WaitingForStartProcedureS0;
                            CurrentStatus.SRecLoading.Attempt++;
                            if (CurrentStatus.SRecLoading.Attempt >= 10)
                            {
                                //Repeating to many times, so reset
                                CurrentStatus.SRecLoading.State = E_uPProgrammingState.Ack2WaitingForReceivedSRecS0;
                                CurrentStatus.SRecLoading.Attempt = 0;
                            }
                            break;
                        case E_uPProgrammingState.Ack2WaitingForReceivedSRecS0:
                            break;
                        case E_uPProgrammingState.Ack2WaitingForReceivedACKOfS0:
                            // The other acknowledgement states only count. With Attempt at 9, a
                            // timeout here makes it 10, and the next pass more than 100 ms after
                            // LastCommandTime takes the failure branch.
                            CurrentStatus.SRecLoading.State = E_uPProgrammingState.Ack2WaitingForReceivedSRecS0;
                            CurrentStatus.SRecLoading.Attempt++;
                            break;
                        case E_uPProgrammingState.FlashWaitingForStartProcedureS0:
                            break;
                        case E_uPProgrammingState.FlashWaitingForBlockACKOfS0:
                            // The Flash sequence uses the same step-back rule: block
                            // acknowledgement back to its start state.
                            CurrentStatus.SRecLoading.State = E_uPProgrammingState.FlashWaitingForStartProcedureS0;
                            CurrentStatus.SRecLoading.Attempt++;
                            break;
                        case E_uPProgrammingState.FlashWaitingForReceivedSRecS0:
                            break;
                        case E_uPProgrammingState.FlashWaitingForReceivedACKOfS0:
                            // Received acknowledgement steps back to waiting for the record,
                            // counting one attempt.
                            CurrentStatus.SRecLoading.State = E_uPProgrammingState.FlashWaitingForReceivedSRecS0;
                            CurrentStatus.SRecLoading.Attempt++;
                            break;
                        case E_uPProgrammingState.W1WaitingForStartProcedureS0:
                            break;
                        case E_uPProgrammingState.W1WaitingForBlockACKOfS0:
                            // The W1 sequence follows the same two step-back rules as the Flash
                            // sequence.
                            CurrentStatus.SRecLoading.State = E_uPProgrammingState.W1WaitingForStartProcedureS0;
                            CurrentStatus.SRecLoading.Attempt++;
                            break;
                        case E_uPProgrammingState.W1WaitingForReceivedSRecS0:
                            break;
                        case E_uPProgrammingState.W1WaitingForReceivedACKOfS0:
                            // W1 received acknowledgement steps back to waiting for the record.
                            CurrentStatus.SRecLoading.State = E_uPProgrammingState.W1WaitingForReceivedSRecS0;
                            CurrentStatus.SRecLoading.Attempt++;
                            break;
                        case E_uPProgrammingState.ProgrammingVerified: break;
                        case E_uPProgrammingState.ReadyToCheckApplication: break;
                        case E_uPProgrammingState.ReadyToStartApplication: break;
                    }
                    // Called on every retry pass after the state may have been stepped back. The
                    // outer check reads LastCommandTime and this method never writes it, so the
                    // spacing of these calls depends on when that stamp is next updated.
                    ElvonorProgramMemoryStateMachine();
                }
            }
        }
    }
}
