/*
 * Rebuilds the flight display's bound properties from shared status in a single call to
 * UpdateDisplay, after first working through a queue of startup prompts and queued additional
 * messages. If a call is already running, the new call is dropped. If any prompt is on screen, the
 * method returns before touching the display, so the last values stay visible. Otherwise it moves
 * the main job state machine one step and recomputes unit factors, brushes, timed banners, the
 * Bad, Caution and Good warnings, info boxes, bottom buttons, title bar text, hot keys and the
 * virtual lightbar. The flow of control is driven by ConfigManagerService prompt flags and
 * MainControlService.CurrentStatus, which this code both reads and changes. When LogAllFunctions
 * is on, elapsed times for each numbered section are gathered into one run-time log entry.
 */
using System;
using System.Linq;
using System.Windows.Media;
using System.Collections.ObjectModel;
using System.Device.Location;
using System.Windows;
using Fentenor.Plugin.Infrastructure.Services;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Languages;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using MapControl;
using MahApps.Metro.Controls.Dialogs;
using Fentenor.Plugin.Falcon.CustomControls;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Model;
using Fentenor.Enums;
using Fentenor.Units;

namespace Fentenor.Plugin.Falcon.FlightDisplay.ViewModels
{
    public partial class FlightDisplayViewModel : CustomViewModelBase
    {
        /// <summary>
        /// Each call updates every display property it reaches from the current status. It stops
        /// early when the log database prompt is pending or when any modal prompt is open. Once
        /// past the reentry check, the finally block clears InUpdateDisplay on every exit path,
        /// including the early returns inside the try and any exception that the catch logs and
        /// swallows.
        /// </summary>
        private void UpdateDisplay()
        {
            // Stays 0 unless StartThreadLog assigns a number. The finally block also calls
            // StopThreadLog when this is nonzero, even if TemporaryLogAll was switched off while
            // the call ran.
            int threadLogNum = 0;
            // Captured before any increment, so the overlap record, the start record and the stop
            // record of this call all carry the same call number.
            int threadLogCallNum = callUD;
            // Reentry guard. A call that arrives while another is still in progress is dropped
            // rather than queued, so its work is not replayed later. The next call does a full
            // refresh anyway.
            if (InUpdateDisplay)
            {
                if (CurrentStatus.TemporaryLogAll)
                {
                    // callUD only advances while temporary logging is on, so call numbers count
                    // logged calls only.
                    callUD++;
                    // The overlap record is semicolon-separated: the function name, the word
                    // Overlap, the call number, an empty field, and the code file name in
                    // brackets.
                    LoggingService.SaveThreadLog(string.Format("{1};Overlap;{0};;[{2}]", threadLogCallNum, "UpdateDisplay", CODE_FILE), true);
                }
                // This return comes before the try, so the finally does not run and
                // InUpdateDisplay stays true for the call that is still in progress to clear.
                return;
            }
            // Set before entering the try so that the finally is guaranteed to clear it, whichever
            // return or exception ends the call.
            InUpdateDisplay = true;

            try
            {
                if (CurrentStatus.TemporaryLogAll)
                {
                    callUD++;
                    // StartThreadLog hands back threadLogNum through the out parameter. The
                    // finally block uses that number to close the same thread log.
                    LoggingService.StartThreadLog(out threadLogNum, threadLogCallNum, "UpdateDisplay", CODE_FILE, true);
                }

                // Highest priority. As long as ShowLogDatabaseMaxPrompt is true, the whole update
                // is skipped on every call, even after the prompt has been opened. No other
                // prompt, job state change or display property is processed until the flag is
                // cleared.
                if (ConfigManagerService.ShowLogDatabaseMaxPrompt)
                {
                    if (!ConfigManagerService.ShowingLogDatabaseMaxPrompt)
                    {
                        // The Showing flag keeps the prompt from being reopened on each call while
                        // it is already up.
                        ShowLogDatabaseMaxMessage();
                    }
                    return;
                }
                else if (ConfigManagerService.ShowSoftwareUpdatePrompt)
                {
                    // This is the start of an else-if chain, so at most one startup prompt is
                    // handled per call. The order is: software update, DOF update, software stale,
                    // FTDI update, IMU setup, FTDI update execution, PC simulator, legalese, then
                    // ignore partner ADSB. The software update branch has no exclusion test. While
                    // ShowSoftwareUpdatePrompt stays true, every later prompt in the chain waits.
                    if (ConfigManagerService.ShowingSoftwareUpdatePrompt)
                    {
                        //waiting for this message to complete before taking any further steps
                    }
                    else
                    {
                        // This is only reached when the software update prompt is requested but
                        // not yet open. The Showing flag set around the dialog stops it from being
                        // opened again on the next call.
                        ShowSoftwareUpdateMessage();
                    }
                }
                else if (ConfigManagerService.ShowDOFUpdatePrompt &&
                         !(ConfigManagerService.ShowFTDIUpdatePrompt ||
                          ConfigManagerService.ShowingSoftwareUpdatePrompt ||
                          ConfigManagerService.ShowingSoftwareStalePrompt ||
                          ConfigManagerService.ShowingIMUSetupPrompt ||
                          ConfigManagerService.ShowingPCSimPrompt ||
                          ConfigManagerService.ShowingLegalesePrompt ||
                          ConfigManagerService.ShowingIgnorePartnerADSBPrompt))
                {
                    // The DOF condition tests the request flag ShowFTDIUpdatePrompt rather than a
                    // Showing flag. Because of that, a pending FTDI request defers the DOF prompt
                    // until that request is cleared, even though the FTDI branch comes later in
                    // the chain.
                    if (ConfigManagerService.ShowingDOFUpdatePrompt)
                    {
                        //waiting for this message to complete before taking any further steps
                    }
                    else
                    {
                        // This is reached when the DOF prompt is requested, no excluded prompt is
                        // open, and the DOF prompt is not already showing.
                        ShowDOFUpdateMessage();
                    }
                }
                else if (ConfigManagerService.ShowSoftwareStalePrompt &&
                         !(ConfigManagerService.ShowingSoftwareUpdatePrompt ||
                          ConfigManagerService.ShowingFTDIUpdatePrompt ||
                          ConfigManagerService.ShowingIMUSetupPrompt ||
                          ConfigManagerService.ShowingPCSimPrompt ||
                          ConfigManagerService.ShowingLegalesePrompt ||
                          ConfigManagerService.ShowingIgnorePartnerADSBPrompt ||
                          ConfigManagerService.ShowingDOFUpdateStartupPrompt))
                {
                    // The stale-software prompt also waits on ShowingDOFUpdateStartupPrompt, which
                    // is a separate flag from ShowingDOFUpdatePrompt. A DOF startup prompt that is
                    // on screen therefore holds this one back.
                    if (ConfigManagerService.ShowingSoftwareStalePrompt)
                    {
                        //waiting for this message to complete before taking any further steps
                    }
                    else
                    {
                        // Opened once per request. ShowingSoftwareStalePrompt keeps later calls in
                        // the empty waiting branch above until the dialog closes.
                        ShowSoftwareStaleMessage();
                    }
                }
                else if (ConfigManagerService.ShowFTDIUpdatePrompt &&
                         !(ConfigManagerService.ShowingSoftwareUpdatePrompt ||
                          ConfigManagerService.ShowingSoftwareStalePrompt ||
                          ConfigManagerService.ShowingIMUSetupPrompt ||
                          ConfigManagerService.ShowingPCSimPrompt ||
                          ConfigManagerService.ShowingLegalesePrompt ||
                          ConfigManagerService.ShowingIgnorePartnerADSBPrompt))
                {
                    // FTDI update prompt. Its exclusion list has no DOF flag, so it can open while
                    // a DOF startup prompt is pending, as long as none of the listed prompts is on
                    // screen.
                    if (ConfigManagerService.ShowingFTDIUpdatePrompt)
                    {
                        //waiting for this message to complete before taking any further steps
                    }
                    else
                    {
                        // This is only reached when ShowDOFUpdatePrompt is false or blocked,
                        // because the DOF branch comes first in the chain.
                        ShowFTDIUpdateMessage();
                    }
                }
                else if (ConfigManagerService.ShowIMUSetupPrompt &&
                        !ConfigManagerService.ShownIMUSetupPrompt &&
                        !(ConfigManagerService.ShowingSoftwareUpdatePrompt ||
                         ConfigManagerService.ShowingSoftwareStalePrompt ||
                         ConfigManagerService.ShowingFTDIUpdatePrompt ||
                         ConfigManagerService.ShowingPCSimPrompt ||
                         ConfigManagerService.ShowingLegalesePrompt ||
                         ConfigManagerService.ShowingIgnorePartnerADSBPrompt ||
                         ConfigManagerService.ShowingDOFUpdateStartupPrompt ||
                         ConfigManagerService.ShowingSoftwareStalePrompt))
                {
                    // The IMU setup prompt is one-time. It needs the request flag
                    // ShowIMUSetupPrompt and also needs ShownIMUSetupPrompt to still be false.
                    // Once it is marked shown, this branch is skipped for good, and the chain
                    // falls through to the later prompts.
                    if (ConfigManagerService.ShowingIMUSetupPrompt)
                    {
                        //waiting for this message to complete before taking any further steps
                    }
                    else
                    {
                        // Opens the IMU setup dialog. Clearing ShowingIMUSetupPrompt when it
                        // closes lets the freeze check below release the display.
                        ShowIMUSetupMessage();
                    }
                }
                else if (ConfigManagerService.CheckFTDIUpdateResult &&
                       !(ConfigManagerService.ShowingSoftwareUpdatePrompt ||
                        ConfigManagerService.ShowingSoftwareStalePrompt ||
                        ConfigManagerService.ShowingIMUSetupPrompt ||
                        ConfigManagerService.ShowingPCSimPrompt ||
                        ConfigManagerService.ShowingLegalesePrompt))
                {
                    // Starts the FTDI update once the result check is requested and no listed
                    // prompt is open. _executingFTDIUpdate stops a second start while one update
                    // is still running, since this branch is evaluated again on every call.
                    if (!ConfigManagerService.ShowingSoftwareUpdatePrompt && !_executingFTDIUpdate)
                    {
                        ExecuteFTDIUpdate();
                    }
                }
                else if (ConfigManagerService.PCSimulatorMode &&
                        !ConfigManagerService.ShownPCSimPrompt &&
                        !(ConfigManagerService.ShowingSoftwareUpdatePrompt ||
                         ConfigManagerService.ShowingSoftwareStalePrompt ||
                         ConfigManagerService.ShowingFTDIUpdatePrompt ||
                         ConfigManagerService.ShowingIMUSetupPrompt ||
                         ConfigManagerService.ShowingLegalesePrompt ||
                         ConfigManagerService.ShowingIgnorePartnerADSBPrompt))
                {
                    // The PC simulator prompt is one-time, tracked through ShownPCSimPrompt, and
                    // only applies when PCSimulatorMode is on.
                    if (ConfigManagerService.ShowingPCSimPrompt)
                    {
                        //waiting for this message to complete before taking any further steps
                    }
                    else
                    {
                        // This is reached only after the IMU and FTDI branches above have nothing
                        // to do.
                        ShowPCSimulatorModeMessage();
                    }
                }
                else if (!ConfigManagerService.PCSimulatorMode &&
                        !ConfigManagerService.ShownLegalesePrompt &&
                        !(ConfigManagerService.ShowingSoftwareUpdatePrompt ||
                         ConfigManagerService.ShowingSoftwareStalePrompt ||
                         ConfigManagerService.ShowingFTDIUpdatePrompt ||
                         ConfigManagerService.ShowingIMUSetupPrompt ||
                         ConfigManagerService.ShowingPCSimPrompt ||
                         ConfigManagerService.ShowingIgnorePartnerADSBPrompt ||
                         ConfigManagerService.ShowingDOFUpdateStartupPrompt ||
                         ConfigManagerService.ShowingSoftwareStalePrompt))
                {
                    // The legalese prompt is tied to not being in PC simulator mode. While
                    // PCSimulatorMode is true, this chain never offers it, and it stays eligible
                    // until ShownLegalesePrompt is set.
                    if (ConfigManagerService.ShowingLegalesePrompt)
                    {
                        //waiting for this message to complete before taking any further steps
                    }
                    else
                    {
                        // Shown on the first call where it is eligible and every listed prompt is
                        // closed.
                        ShowLegaleseMessage();
                    }
                }
                else if (!ConfigManagerService.ShownIgnorePartnerADSBPrompt &&
                        !(ConfigManagerService.ShowingSoftwareUpdatePrompt ||
                         ConfigManagerService.ShowingSoftwareStalePrompt ||
                         ConfigManagerService.ShowingFTDIUpdatePrompt ||
                         ConfigManagerService.ShowingIMUSetupPrompt ||
                         ConfigManagerService.ShowingPCSimPrompt ||
                         ConfigManagerService.ShowingLegalesePrompt ||
                         ConfigManagerService.ShowingDOFUpdateStartupPrompt ||
                         ConfigManagerService.ShowingIgnorePartnerADSBPrompt))
                  {
                    // There is no request flag here. The partner ADSB prompt opens whenever it has
                    // not yet been shown and nothing listed is on screen. Its own Showing flag is
                    // in the exclusion list, so it is not opened again while it is visible.
                    ShowIgnorePartnerADSBMessage();
                }

                // Additional messages are held in three parallel lists: texts, showing flags and
                // shown flags. They are processed only while all three have the same count. The
                // pointer starts at -1 and moves forward one index at a time. The check against
                // Count stops it at the last index. For example, with 3 messages the pointer can
                // move from 1 to 2, but at 2 the test 3 > 3 fails and it stays put.
                if (ConfigManagerService.AdditionalMessageText.Count > (ConfigManagerService.AdditionalMessagePointer + 1) &&
                    ConfigManagerService.AdditionalMessageText.Count == ConfigManagerService.ShowingAdditionalMessage.Count &&
                    ConfigManagerService.AdditionalMessageText.Count == ConfigManagerService.ShownAdditionalMessage.Count)
                {
                    // Moving from -1 to 0 lets the block below show the first message during this
                    // same call.
                    if (ConfigManagerService.AdditionalMessagePointer == -1) //Start display of additional messages
                    {
                        ConfigManagerService.AdditionalMessagePointer = 0;
                    }
                    else if (ConfigManagerService.ShownAdditionalMessage[ConfigManagerService.AdditionalMessagePointer] && !ConfigManagerService.ShowingAdditionalMessage[ConfigManagerService.AdditionalMessagePointer])
                    {
                        // The pointer moves on only after the current message has been shown and
                        // then closed, so messages appear one after another and never overlap.
                        ConfigManagerService.AdditionalMessagePointer = ConfigManagerService.AdditionalMessagePointer + 1;
                    }
                }

                // Shows the message at the pointer when it has not yet been shown and none of the
                // listed built-in prompts is open. The message waits while one of those prompts is
                // up and is retried on each later call.
                if (ConfigManagerService.AdditionalMessagePointer >= 0 &&
                    !ConfigManagerService.ShownAdditionalMessage[ConfigManagerService.AdditionalMessagePointer] &&
                    !(ConfigManagerService.ShowingIgnorePartnerADSBPrompt ||
                     ConfigManagerService.ShowingSoftwareUpdatePrompt ||
                     ConfigManagerService.ShowingFTDIUpdatePrompt ||
                     ConfigManagerService.ShowingIMUSetupPrompt ||
                     ConfigManagerService.ShowingPCSimPrompt ||
                     ConfigManagerService.ShowingLegalesePrompt))
                {
                    // While the current message is still open, this call does nothing more for it.
                    // The freeze check below then ends the call.
                    if (ConfigManagerService.ShowingAdditionalMessage[ConfigManagerService.AdditionalMessagePointer])
                    {
                        //waiting for this message to complete before taking any further steps
                    }
                    else
                    {
                        // Presumably marks the message as showing and later as shown. The pointer
                        // logic above depends on those two flags being updated for the current
                        // index.
                        ShowAdditionalMessage();
                    }
                }

                // Display freeze. While any listed prompt or the current additional message is
                // open, the method returns here, before any screen property is changed, so the
                // display keeps its previous values. The conditional reads
                // ShowingAdditionalMessage only when that list is not empty and the pointer is
                // below the text count.
                if (ConfigManagerService.ShowingSoftwareUpdatePrompt ||
                    ConfigManagerService.ShowingSoftwareStalePrompt ||
                    ConfigManagerService.ShowingFTDIUpdatePrompt ||
                    ConfigManagerService.ShowingIMUSetupPrompt ||
                    ConfigManagerService.ShowingPCSimPrompt ||
                    ConfigManagerService.ShowingLegalesePrompt ||
                    ConfigManagerService.ShowingIgnorePartnerADSBPrompt ||
                    (ConfigManagerService.ShowingAdditionalMessage.Count > 0 && ConfigManagerService.AdditionalMessagePointer < ConfigManagerService.AdditionalMessageText.Count ? ConfigManagerService.ShowingAdditionalMessage[ConfigManagerService.AdditionalMessagePointer] : false)) //stop all updates to screen if message is being displayed
                {
                    // Returning from inside the try still runs the finally, so InUpdateDisplay and
                    // the thread log are cleared as normal.
                    return;
                }

                // One-shot request. The flag is cleared before CreateAIMMSPolygon is called, so
                // each request builds the polygon once. If that call throws, the catch logs it and
                // the next call does not retry.
                if (_threadedAIMMSPOly)
                {
                    _threadedAIMMSPOly = false;
                    CreateAIMMSPolygon();
                }

                // Every time in this method is DateTime.UtcNow plus CurrentStatus.UTCOffset.
                // Elapsed times are always computed between two values made the same way.
                // startTime is used for the total run time and lastTime for the time of each
                // section.
                DateTime startTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
                DateTime lastTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
                // Collects the per-section timings. It is only added to, and only saved, while
                // LogAllFunctions is on.
                String logTime = "";

                // The header uses Hour, Minute, Second and Millisecond without zero padding. For
                // example, 9:05:03.007 is written as 9:5:3.7.
                if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions) logTime += string.Format("{0}:{1}:{2}.{3}: UpdateDisplay\r\n", startTime.Hour, startTime.Minute, startTime.Second, startTime.Millisecond);

                // This is only stamped on calls that got past the prompt checks. Calls that return
                // early for a prompt leave the previous time in place.
                MainControlService.CurrentStatus.LastFlightDisplayUpdate = DateTime.UtcNow + CurrentStatus.UTCOffset;

                // One-shot: the flag is cleared before OfferToClearTrim, so each request produces
                // one offer.
                if (MainControlService.CurrentStatus.OfferToClearTrim)
                {
                    MainControlService.CurrentStatus.OfferToClearTrim = false;
                    OfferToClearTrim();
                }

                // Main job state machine. Each handled state is first moved to a waiting or
                // follow-on state, and only then is its action started. That way the next call
                // cannot start the same action again while the first one is still in progress.
                switch (MainControlService.CurrentStatus.MainJobStatus)
                {
                    // Idle offers the Get Started choices only if the flyout region exists, both
                    // the MainSetup and QuickSettings flyouts are found in it, and both are
                    // closed. If either flyout is missing or open, the state stays Idle and the
                    // check runs again on the next call.
                    case E_MainJobStatus.Idle:
                        {
                            IRegion flyoutRegion = ConfigManagerService.Region;
                            if (flyoutRegion != null)
                            {
                                // The flyout is found by its FlyoutName among the region's views.
                                // The cast with as gives null when the matching view is not a
                                // MahApps Flyout, and the null check below then skips the offer.
                                var flyout = flyoutRegion.Views.Where(v => v is IFlyoutView && ((IFlyoutView)v).FlyoutName.Equals("MainSetup")).FirstOrDefault() as MahApps.Metro.Controls.Flyout;

                                if (flyout != null)
                                {
                                    // The Tag is cleared on every Idle pass, whether or not the
                                    // flyout is open.
                                    flyout.Tag = null;

                                    if (!flyout.IsOpen)
                                    {
                                        var flyout1 = flyoutRegion.Views.Where(v => v is IFlyoutView && ((IFlyoutView)v).FlyoutName.Equals("QuickSettings")).FirstOrDefault() as MahApps.Metro.Controls.Flyout;

                                        if (flyout1 != null)
                                        {
                                            flyout1.Tag = null;

                                            if (!flyout1.IsOpen)
                                            {
                                                // The order in which items are added here is the
                                                // order of the entries in the selection dialog.
                                                ObservableCollection<string> inputSelections = new ObservableCollection<string>();

                                                inputSelections.Add(E_MainJobStatusAction.OpenAJob.ToName());
                                                inputSelections.Add(E_MainJobStatusAction.NewJob.ToName());
                                                inputSelections.Add(E_MainJobStatusAction.QuickSettings.ToName());
                                                inputSelections.Add(E_MainJobStatusAction.MainSetup.ToName());
                                                inputSelections.Add(E_MainJobStatusAction.ImportJob.ToName());
                                                inputSelections.Add(E_MainJobStatusAction.ReturnMark.ToName());
                                                inputSelections.Add(E_MainJobStatusAction.ApplicationComingSoon.ToName());

                                                // The state is changed before publishing, so later
                                                // calls see GetStarted instead of Idle and do not
                                                // publish the dialog a second time while it is open.
                                                MainControlService.CurrentStatus.MainJobStatus = E_MainJobStatus.GetStarted;

                                                string subText = "";

                                                // A touch-list dialog with a message. The title
                                                // comes from the translation key
                                                // Dialog_Title_GetStarted and the sub text is empty.
                                                DropDownSelectionDialogInputData iop = new DropDownSelectionDialogInputData(E_SelectionDialogType.TouchListWithMessage, TranslationSource.Instance["Dialog_Title_GetStarted"], subText, inputSelections, false);

                                                // Sent through the Prism event aggregator. Whatever
                                                // subscribes to ShowSelectionDialog shows the dialog
                                                // and handles the choice.
                                                EventAggregator.GetEvent<ShowSelectionDialog>().Publish(iop);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case E_MainJobStatus.OpenAJob:
                        // Moved to IdleFilePathStandard before OpenJob, so OpenAJob is acted on
                        // only once.
                        MainControlService.CurrentStatus.MainJobStatus = E_MainJobStatus.IdleFilePathStandard;
                        OpenJob();
                        break;
                    case E_MainJobStatus.ReturnMarkStart:
                        // The return mark flow has two steps. ReturnMarkStart opens the dialog,
                        // and ReturnMarkGo, handled below, starts the return.
                        MainControlService.CurrentStatus.MainJobStatus = E_MainJobStatus.ReturnMarkDialog;
                        ReturnMarkDialog();
                        break;
                    case E_MainJobStatus.ReturnMarkGo:
                        // Set to ReturnMarkWait first, so ReturnMark0 is called only once per
                        // ReturnMarkGo.
                        MainControlService.CurrentStatus.MainJobStatus = E_MainJobStatus.ReturnMarkWait;
                        ReturnMark0();
                        break;
                    case E_MainJobStatus.NewJobStart:
                        // A new job and an imported job both go through NewJob. The argument is
                        // false here and true for import.
                        MainControlService.CurrentStatus.MainJobStatus = E_MainJobStatus.NewJobWait;
                        NewJob(false);
                        break;
                    case E_MainJobStatus.ImportAJob:
                        // Import uses the shared Wait state rather than NewJobWait.
                        MainControlService.CurrentStatus.MainJobStatus = E_MainJobStatus.Wait;
                        NewJob(true);
                        break;
                    case E_MainJobStatus.MainSetupStart:
                        MainControlService.CurrentStatus.MainJobStatus = E_MainJobStatus.Wait;
                        // Opens the MainSetup flyout by name through the shared application
                        // command.
                        _applicationCommands.ShowFlyoutCommand.Execute("MainSetup");
                        break;
                    case E_MainJobStatus.OpeningMenu:
                        // Idle again, so Get Started is offered once QuickSettings closes.
                        MainControlService.CurrentStatus.MainJobStatus = E_MainJobStatus.Idle;
                        _applicationCommands.ShowFlyoutCommand.Execute("QuickSettings");
                        break;
                    // Returns to Idle and publishes ImportJobEvent without a payload. Whoever
                    // subscribes carries out the import.
                    case E_MainJobStatus.ImportWait:
                        MainControlService.CurrentStatus.MainJobStatus = E_MainJobStatus.Idle;
                        EventAggregator.GetEvent<ImportJobEvent>().Publish();
                        break;
                    case E_MainJobStatus.ActionActive:
                        // ButtonCommand works as a one-shot request slot. Each handled command is
                        // reset to None before its action runs, so it runs once. A value with no
                        // case here stays set.
                        switch (ButtonCommand)
                        {
                            case E_FlightDisplayOpenCommand.None:
                                break;
                            case E_FlightDisplayOpenCommand.Setup:
                                ButtonCommand = E_FlightDisplayOpenCommand.None;
                                _applicationCommands.ShowFlyoutCommand.Execute("MainSetup");
                                break;
                            case E_FlightDisplayOpenCommand.QuickSettings:
                                ButtonCommand = E_FlightDisplayOpenCommand.None;
                                _applicationCommands.ShowFlyoutCommand.Execute("QuickSettings");
                                break;
                            case E_FlightDisplayOpenCommand.TargetLiquidApplicationRate:
                                ButtonCommand = E_FlightDisplayOpenCommand.None;
                                ShowTargetLiquidApplicationRate();
                                break;
                            case E_FlightDisplayOpenCommand.TargetDryGateOpening:
                                ButtonCommand = E_FlightDisplayOpenCommand.None;
                                ShowDryGateOpening();
                                break;
                            case E_FlightDisplayOpenCommand.SwathWidth:
                                ButtonCommand = E_FlightDisplayOpenCommand.None;
                                ShowSwathWidth();
                                break;
                            case E_FlightDisplayOpenCommand.PrimaryCalFactor:
                                ButtonCommand = E_FlightDisplayOpenCommand.None;
                                ShowPrimaryLiquidCalFactor();
                                break;
                            case E_FlightDisplayOpenCommand.ReloadMap:
                                ButtonCommand = E_FlightDisplayOpenCommand.None;
                                // ReloadMap only increments the map load count.
                                MainControlService.IncrementLoadCount();
                                break;
                        }
                        break;
                }

                if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                {
                    logTime += string.Format("\t1.0 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - lastTime).TotalMilliseconds);
                    lastTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
                }

                // Unit factors follow the global SLDouble unit system. IsMetric is read from the
                // long length unit, while length and height use the medium length unit.
                // 3.280839895 is feet per metre, for example 100 m gives 328.08 ft. 0.62137119224
                // is miles per kilometre, for example 100 km/h gives 62.14 mph. In metric the
                // factors are 1.
                IsMetric = (SLDouble.UnitSystem.UnitSystemLengthLong == E_UnitSystem.Metric ? true : false);
                lengthConversion = (SLDouble.UnitSystem.UnitSystemLengthMedium == E_UnitSystem.English ? 3.280839895 : 1);
                speedConversion  = (SLDouble.UnitSystem.UnitSystemSpeed        == E_UnitSystem.English ? 0.62137119224 : 1);
                heightConversion = (SLDouble.UnitSystem.UnitSystemLengthMedium == E_UnitSystem.English ? 3.280839895 : 1);

                // Brushes are rebuilt only when MovingMapPaintNeedsUpdate is set. The flag is
                // cleared first, so one request gives one rebuild.
                if (MainControlService.CurrentStatus.MovingMapPaintNeedsUpdate)
                {
                    MainControlService.CurrentStatus.MovingMapPaintNeedsUpdate = false;

                    // Each brush is converted from its E_GlobalBrush setting in
                    // DisplayControlModel.
                    MyAirplaneBrush = GlobalBrushes.ConvertFromEnum(MainControlService.DisplayControlModel.MyPlane);
                    PaintBrush = GlobalBrushes.ConvertFromEnum(MainControlService.DisplayControlModel.PaintColor);
                    PartnerAirplaneBrush = GlobalBrushes.ConvertFromEnum(MainControlService.DisplayControlModel.PartnerPlanes);
                    GuidanceLineColor = GlobalBrushes.ConvertFromEnum(MainControlService.DisplayControlModel.GuidanceLine);
                    ADSBAirplaneBrush = GlobalBrushes.ConvertFromEnum(MainControlService.DisplayControlModel.ADSBPlanes);
                    ADSBAirplaneTextBrush = GlobalBrushes.ConvertFromEnum(MainControlService.DisplayControlModel.ADSBPlanesText);
                    CurrentSwathLineColor = GlobalBrushes.ConvertFromEnum(MainControlService.DisplayControlModel.CurrentSwathLine);
                    ABSwathLineColor = GlobalBrushes.ConvertFromEnum(MainControlService.DisplayControlModel.ABLine);
                    SwathLinesColor = GlobalBrushes.ConvertFromEnum(MainControlService.DisplayControlModel.SwathLines);
                    ObstacleLinesColor = GlobalBrushes.ConvertFromEnum(MainControlService.DisplayControlModel.ObstacleLines);
                    InclusionPolysColor = GlobalBrushes.ConvertFromEnum(MainControlService.DisplayControlModel.InclusionPolys);
                    ExclusionPolysColor = GlobalBrushes.ConvertFromEnum(MainControlService.DisplayControlModel.ExclusionPolys);

                    // Guidance text color is chosen to contrast with the guidance line color. Dark
                    // and gray lines get white text. Red, Blue, Green and Orange lines get
                    // DarkText. Any other value keeps the previous GuidanceTextColor.
                    switch (MainControlService.DisplayControlModel.GuidanceLine)
                    {
                        case E_GlobalBrush.White:
                        case E_GlobalBrush.Black:
                        case E_GlobalBrush.DarkBlue:
                        case E_GlobalBrush.DarkGreen:
                        case E_GlobalBrush.DarkMaroon:
                        case E_GlobalBrush.DarkSlateBlue:
                        case E_GlobalBrush.DarkRed:
                        case E_GlobalBrush.DarkOrange:
                        case E_GlobalBrush.DarkGray:
                        case E_GlobalBrush.MediumGray:
                        case E_GlobalBrush.LightGray:
                        case E_GlobalBrush.VeryLightGray:
                            GuidanceTextColor = GlobalBrushes.White;
                            break;
                        case E_GlobalBrush.Red:
                        case E_GlobalBrush.Blue:
                        case E_GlobalBrush.Green:
                        case E_GlobalBrush.Orange:
                            GuidanceTextColor = GlobalBrushes.DarkText;
                            break;
                    }
                }

                // SetUIControlsVisibility is always called. Its returned timing text is only added
                // to the log while function logging is on.
                if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions) logTime += SetUIControlsVisibility();
                else SetUIControlsVisibility();

                if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                {
                    logTime += string.Format("\t2.0 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - lastTime).TotalMilliseconds);
                    lastTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
                }



                // The last-swath banner reacts only to changes. _lastLastSwath holds the value
                // seen on the previous call. When LastSwath turns true, the banner is shown and
                // timed. When it turns false, the banner is hidden.
                if (MainControlService.CurrentStatus.Swathing.LastSwath != _lastLastSwath)
                {
                    if (MainControlService.CurrentStatus.Swathing.LastSwath)
                    {
                        LastSwathVisibility = Visibility.Visible;
                        _lastLastSwath = true;
                        _lastSwathAlertStart = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    }
                    else
                    {
                        LastSwathVisibility = Visibility.Collapsed;
                        _lastLastSwath = false;
                    }
                }
                else if (LastSwathVisibility == Visibility.Visible)
                {
                    if ((DateTime.UtcNow + CurrentStatus.UTCOffset - _lastSwathAlertStart).TotalSeconds > 3)
                    {
                        LastSwathVisibility = Visibility.Collapsed;
                    }
                }

                // NoticeChangedText is used up: it is copied and then cleared, so each notice is
                // shown once. A new notice within 3 s replaces the text and restarts the timer.
                if (MainControlService.CurrentStatus.NoticeChangedText.Length > 0)
                {
                    NoticeText = MainControlService.CurrentStatus.NoticeChangedText;
                    NoticeVisibility = Visibility.Visible;
                    MainControlService.CurrentStatus.NoticeChangedText = "";

                    _autoGuidanceModeChangeStart = DateTime.UtcNow + CurrentStatus.UTCOffset;
                }
                else if (NoticeVisibility == Visibility.Visible)
                {
                    // The notice is hidden, and its text cleared, on the first call more than 3 s
                    // after it appeared.
                    if ((DateTime.UtcNow + CurrentStatus.UTCOffset - _autoGuidanceModeChangeStart).TotalSeconds > 3)
                    {
                        NoticeVisibility = Visibility.Collapsed;
                        NoticeText = "";
                    }
                }

                // The auto dispersal indicator needs the unlock and a flow setup that supports it.
                // When shown, it is green while inside the auto dispersal polygon and gray
                // outside.
                if (MainControlService.AdvancedUnlocksModel.AutoDispersalUnlocked())
                {
                    if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate)
                    {
                        if (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.FlowBoth ||
                            MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.Instructional)
                        {
                            // The TL-type dry gate controller follows the gate dispersal
                            // AutoDispersal setting.
                            if(MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGateIsTL())
                            {
                                if (MainControlService.ApplicationGateDispersalModel.AutoDispersal)
                                {
                                    AutoDispersalVisibility = Visibility.Visible;
                                    AutoDispersalBackground = MainControlService.CurrentStatus.Polygons.AutoDispersalInsidePoly ? GlobalBrushes.Green : GlobalBrushes.Gray;
                                    AutoDispersalForeground = GlobalBrushes.White;
                                    AutoDispersalText = TranslationSource.Instance["Global_Text_AutoDispersal"];
                                }
                                else
                                {
                                    AutoDispersalVisibility = Visibility.Collapsed;
                                }
                            }
                            else if(MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.FDG)
                            {
                                // For the FDG controller, FlowBoth shows the indicator regardless
                                // of the AutoDispersal setting, while Instructional needs
                                // AutoDispersal. A dry gate controller that is neither TL nor FDG
                                // leaves AutoDispersalVisibility as it was on the previous call.
                                if(MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.FlowBoth)//could exist without FDG - a job has no FDG data even if FDG is flowing
                                {
                                    AutoDispersalVisibility = Visibility.Visible;
                                    AutoDispersalBackground = MainControlService.CurrentStatus.Polygons.AutoDispersalInsidePoly ? GlobalBrushes.Green : GlobalBrushes.Gray;
                                    AutoDispersalForeground = GlobalBrushes.White;
                                    AutoDispersalText = TranslationSource.Instance["Global_Text_AutoDispersal"];
                                }
                                else if (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate == E_FlowType.Instructional)
                                {
                                    if (MainControlService.ApplicationGateDispersalModel.AutoDispersal)//could exist without FDG - a job has no FDG data even if FDG is flowing
                                    {
                                        AutoDispersalVisibility = Visibility.Visible;
                                        AutoDispersalBackground = MainControlService.CurrentStatus.Polygons.AutoDispersalInsidePoly ? GlobalBrushes.Green : GlobalBrushes.Gray;
                                        AutoDispersalForeground = GlobalBrushes.White;
                                        AutoDispersalText = TranslationSource.Instance["Global_Text_AutoDispersal"];
                                    }
                                    else
                                    {
                                        AutoDispersalVisibility = Visibility.Collapsed;
                                    }
                                }

                            }
                        }
                        else
                        {
                            // A dry gate flow type other than FlowBoth or Instructional hides the
                            // indicator.
                            AutoDispersalVisibility = Visibility.Collapsed;
                        }
                    }
                    else if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid)
                    {
                        if (MainControlService.ApplicationFlowControlLiquidModel.FlowTypeLiquid == E_FlowType.FlowBoth ||
                            MainControlService.ApplicationFlowControlLiquidModel.FlowTypeLiquid == E_FlowType.Instructional)
                        {
                            // Liquid mode follows the boom dispersal AutoDispersal setting rather
                            // than the gate setting.
                            if (MainControlService.ApplicationBoomDispersalModel.AutoDispersal)
                            {
                                AutoDispersalVisibility = Visibility.Visible;
                                AutoDispersalBackground = MainControlService.CurrentStatus.Polygons.AutoDispersalInsidePoly ? GlobalBrushes.Green : GlobalBrushes.Gray;
                                AutoDispersalForeground = GlobalBrushes.White;
                                AutoDispersalText = TranslationSource.Instance["Global_Text_AutoDispersal"];
                            }
                            else
                            {
                                AutoDispersalVisibility = Visibility.Collapsed;
                            }
                        }
                        else
                        {
                            AutoDispersalVisibility = Visibility.Collapsed;
                        }
                    }
                    else
                    {
                        // Flow modes other than DryGate and Liquid never show the indicator.
                        AutoDispersalVisibility = Visibility.Collapsed;
                    }
                }
                else
                {
                    AutoDispersalVisibility = Visibility.Collapsed;
                }

                if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                {
                    logTime += string.Format("\t3.0 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - lastTime).TotalMilliseconds);
                    lastTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
                }




                // All three warning levels start empty on every call. Later checks simply
                // overwrite a level, so the last match for each level wins. When shown, Bad
                // outranks Caution, which outranks Good.
                BadWarning = "";
                GoodWarning = "";
                CautionWarning = "";

                // The logging notices are Good (green) messages. COMM logging wins over function
                // logging when both are on.
                if (MainControlService.CurrentStatus.FTDIStatus.LogAllComm)
                {
                    GoodWarning = TranslationSource.Instance["FlightDisplay_Warning_LoggingCOMM"];
                }
                else if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                {
                    GoodWarning = TranslationSource.Instance["FlightDisplay_Warning_LoggingFunctionTimes"];
                }

                // A job swath width of -1 means the job gives none. Otherwise a difference of more
                // than 0.1 from the actual width raises a Bad warning, except in Fire mode. For
                // example, a job width of 20.0 against an actual 20.05 passes, while 20.2 warns.
                if (MainControlService.CurrentStatus.Swathing.SwathWidth.Value != -1 && Math.Abs(MainControlService.CurrentStatus.Swathing.SwathWidth.Value - MainControlService.GetActualSwathWidth(true).Value) > .1 && MainControlService.ApplicationFlowControlModel.FlowMode != E_FlowMode.Fire)
                {
                    BadWarning = String.Format(TranslationSource.Instance["FlightDisplay_Text_JobExpectsSwath"], MainControlService.CurrentStatus.Swathing.SwathWidth.FormattedValueText(""));
                }

                // After a goto swapped odds and evens in a BackToBackSkip pattern, a caution names
                // the current side for 5 s. After that the swap flag is cleared and the message
                // stops.
                if (MainControlService.CurrentStatus.Swathing.CurrentPattern == E_PatternType.BackToBackSkip)
                {
                    if (MainControlService.CurrentStatus.Swathing.GotoCausedOddEvenSwap)
                    {
                        if ((DateTime.UtcNow + CurrentStatus.UTCOffset - MainControlService.CurrentStatus.Swathing.GotoCausedOddEvenSwapStartTime).TotalSeconds < 5)
                        {
                            if (MainControlService.CurrentStatus.Swathing.OddsEvens == E_PatternOddsEvens.Evens)
                            {
                                CautionWarning = TranslationSource.Instance["FlightDisplay_Text_GotoEvens"];
                            }
                            else
                            {
                                CautionWarning = TranslationSource.Instance["FlightDisplay_Text_GotoOdds"];
                            }
                        }
                        else
                        {
                            MainControlService.CurrentStatus.Swathing.GotoCausedOddEvenSwap = false;
                        }
                    }
                }



                // Flow-mode-specific warnings and the offset arrow. Dry gate never shows the
                // offset arrow.
                if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate)
                {
                    OffsetArrowVisibility = Visibility.Collapsed;

                    switch (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate)
                    {
                        // IntelliFlow and IntelliFlowDryGate share one set of dry gate checks.
                        case E_FlowController.IntelliFlow:
                        case E_FlowController.IntelliFlowDryGate:
                            switch (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate)
                            {
                                case E_FlowType.FlowBoth:
                                    // In CTPID mode there are two checks in a row. When both fail,
                                    // the PMap check writes last and its message replaces the rate
                                    // mismatch message.
                                    if (MainControlService.ApplicationFlowControlDryGateModel.VRMode == E_DryGateVRMode.CTPID)
                                    {
                                        if (!MainControlService.CurrentStatus.LastDryGatePreparation.VRRatesGood)
                                        {
                                            BadWarning = TranslationSource.Instance["FlightDisplay_Text_PMapRateMismatch"];
                                        }
                                        if (!MainControlService.JobsAssignmentData.TaskList.FirstOrDefault().ApplicationList.FirstOrDefault().PMHData.PMap ||
                                            MainControlService.JobsAssignmentData.TaskList.FirstOrDefault().ApplicationList.FirstOrDefault().PMHData.PMapFlowMode != E_FlowMode.DryGate)
                                        {
                                            BadWarning = TranslationSource.Instance["FlightDisplay_Text_NoDryPMapVariable"];
                                        }
                                    }
                                    else
                                    {
                                        // Outside CTPID there is a three-way result.
                                        // TL_FDG_VR_Good gives the green loaded message.
                                        // FDG_VR_Good alone asks for a re-import. Neither gives
                                        // the not-loaded Bad warning.
                                        ApplicationData jad = MainControlService.JobsAssignmentData.TaskList.First().ApplicationList.First();
                                        if(jad.PMHData.TL_FDG_VR_Good())
                                        {
                                            GoodWarning = TranslationSource.Instance["FlightDisplay_Text_FDGDataLoaded"];
                                        }
                                        else if (jad.PMHData.FDG_VR_Good())
                                        {
                                            BadWarning = "Re-import FDG Data Required";
                                        }
                                        else
                                        {
                                            BadWarning = TranslationSource.Instance["FlightDisplay_Text_FDGDataLoadedNo"];
                                        }
                                    }
                                    break;
                                case E_FlowType.Rate:
                                case E_FlowType.Instructional:
                                    // Rate and Instructional types are only checked under Regular
                                    // dry gate control. Constant-rate data gives Good, and its
                                    // absence gives a Caution. Other DryGateControl values add no
                                    // message.
                                    if (MainControlService.ApplicationFlowControlDryGateModel.DryGateControl == E_DryGateControl.Regular)
                                    {
                                        if (MainControlService.JobsAssignmentData.TaskList.FirstOrDefault().ApplicationList.FirstOrDefault().PMHData.FDG_ConstantRateGood())
                                        {
                                            GoodWarning = TranslationSource.Instance["FlightDisplay_Text_FDGDataLoaded"];
                                        }
                                        else
                                        {
                                            CautionWarning = "NO FDG Rate Data Loaded.\r\nUsing Levels Only Settings.";
                                        }
                                    }
                                    break;
                            }

                            // The connection check comes last for IntelliFlow, so no flow control
                            // overrides any data warning set above.
                            if (!MainControlService.CurrentStatus.IntelliFlowStatus.IntelliFlowConnected()) BadWarning = TranslationSource.Instance["Global_Text_NoFlowControl"];

                            break;
                        // The TL electric gate repeats the IntelliFlow data checks, then runs its
                        // own gate status chain. It has no IntelliFlow connection test.
                        case E_FlowController.ffTLElectric:
                            switch (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate)
                            {
                                case E_FlowType.FlowBoth:
                                    if (MainControlService.ApplicationFlowControlDryGateModel.VRMode == E_DryGateVRMode.CTPID)
                                    {
                                        if (!MainControlService.CurrentStatus.LastDryGatePreparation.VRRatesGood)
                                        {
                                            BadWarning = TranslationSource.Instance["FlightDisplay_Text_PMapRateMismatch"];
                                        }
                                        if (!MainControlService.JobsAssignmentData.TaskList.FirstOrDefault().ApplicationList.FirstOrDefault().PMHData.PMap ||
                                            MainControlService.JobsAssignmentData.TaskList.FirstOrDefault().ApplicationList.FirstOrDefault().PMHData.PMapFlowMode != E_FlowMode.DryGate)
                                        {
                                            BadWarning = TranslationSource.Instance["FlightDisplay_Text_NoDryPMapVariable"];
                                        }
                                    }
                                    else
                                    {
                                        ApplicationData jad = MainControlService.JobsAssignmentData.TaskList.First().ApplicationList.First();
                                        if (jad.PMHData.TL_FDG_VR_Good())
                                        {
                                            GoodWarning = TranslationSource.Instance["FlightDisplay_Text_FDGDataLoaded"];
                                        }
                                        else if (jad.PMHData.FDG_VR_Good())
                                        {
                                            BadWarning = "Re-import FDG Data Required";
                                        }
                                        else
                                        {
                                            BadWarning = TranslationSource.Instance["FlightDisplay_Text_FDGDataLoadedNo"];
                                        }
                                    }
                                    break;
                                case E_FlowType.Rate:
                                case E_FlowType.Instructional:
                                    if (MainControlService.ApplicationFlowControlDryGateModel.DryGateControl == E_DryGateControl.Regular)
                                    {
                                        if (MainControlService.JobsAssignmentData.TaskList.FirstOrDefault().ApplicationList.FirstOrDefault().PMHData.FDG_ConstantRateGood())
                                        {
                                            GoodWarning = TranslationSource.Instance["FlightDisplay_Text_FDGDataLoaded"];
                                        }
                                        else
                                        {
                                            CautionWarning = "NO FDG Rate Data Loaded.\r\nUsing Levels Only Settings.";
                                        }
                                    }
                                    break;
                            }
                            // Gate status chain: only the first matching condition sets a message.
                            // The order is cleanout past delay, jam, manual override, lost
                            // heartbeat, calibration error, input and minimum-version errors,
                            // initial state, general motor error, temperature warn, then
                            // temperature error. A Bad result here replaces any Bad from the data
                            // checks.
                            if(MainControlService.CurrentStatus.TLElectricGateStatus.ManualCleanoutPastDelay)
                            {
                                BadWarning = TranslationSource.Instance["FlightDisplay_Text_Cleanout"];
                            }
                            else if (MainControlService.CurrentStatus.TLElectricGateStatus.MachineState == E_TLElectricGateMachineState.JamDetected)
                            {
                                // In Auto jam mode only a message is shown. In any other mode the
                                // manual jam dialog is opened as well.
                                if(MainControlService.DevicesElectricGateSetupModel.JamMode == E_TLElectricGateJamMode.Auto)
                                {
                                    BadWarning = TranslationSource.Instance["FlightDisplay_Text_JamAutoCleanout"];
                                }
                                else
                                {
                                    BadWarning = TranslationSource.Instance["Enum_State_JamDetected"];
                                    // ManualJamDialogOpen stops the dialog from being opened again
                                    // on each call while it is up.
                                    if (!MainControlService.CurrentStatus.TLElectricGateStatus.ManualJamDialogOpen)
                                    {
                                        ShowManualJam();
                                    }
                                }
                            }
                            else if (MainControlService.CurrentStatus.TLElectricGateStatus.MachineState == E_TLElectricGateMachineState.ManualOverride)
                            {
                                // Manual override is a two-line Caution: the state name, then the
                                // instruction to re-arm.
                                CautionWarning = TranslationSource.Instance["Enum_State_ManualOverride"] + "\r\n" + TranslationSource.Instance["FlightDisplay_Text_RearmToReset"];
                            }
                            else if (MainControlService.CurrentStatus.TLElectricGateStatus.HeartBeating != E_TLEGHeartbeatingStatus.Heartbeating)
                            {
                                BadWarning = TranslationSource.Instance["Global_Text_NoFlowControl"];
                            }
                            else if (MainControlService.Errors.TLElectricGateCalibration.ErrorState == E_ErrorState.Error)
                            {
                                BadWarning = MainControlService.Errors.TLElectricGateCalibration.ErrorDescription;
                            }
                            else if (MainControlService.Errors.TLElectricGateInputsRequired.ErrorState != E_ErrorState.Normal ||
                                     MainControlService.Errors.TLElectricGateMotorMinimumVersion.ErrorState != E_ErrorState.Normal ||
                                     MainControlService.Errors.TLElectricGateLPCMinimumVersion.ErrorState != E_ErrorState.Normal)
                            {
                                BadWarning = TranslationSource.Instance["FlightDisplay_Text_FlowError"];
                            }
                            else if (MainControlService.Errors.TLElectricGateInitialState.ErrorState != E_ErrorState.Normal)
                            {
                                BadWarning = TranslationSource.Instance["FlightDisplay_Warning_TLEGInitialStateError"];
                            }
                            else if (MainControlService.Errors.TLElectricGeneralMotorError.ErrorState != E_ErrorState.Normal)
                            {
                                BadWarning = TranslationSource.Instance["FlightDisplay_Warning_TLEGError"];
                            }
                            else if (MainControlService.Errors.TLElectricGateTemperature.ErrorState == E_ErrorState.Warn)
                            {
                                // Temperature Warn is a Caution, but Error is Bad. Both are
                                // reached only when every earlier gate check is clear.
                                CautionWarning = TranslationSource.Instance["FlightDisplay_Warning_TLEGSafeMode"];
                            }
                            else if (MainControlService.Errors.TLElectricGateTemperature.ErrorState == E_ErrorState.Error)
                            {
                                BadWarning = TranslationSource.Instance["FlightDisplay_Warning_TLEGOverTemp"];
                            }

                            break;
                        // For the FDG controller only FlowBoth gives a loaded or not-loaded
                        // message. Other flow types show nothing here.
                        case E_FlowController.FDG:
                            switch (MainControlService.ApplicationFlowControlDryGateModel.FlowTypeDryGate)
                            {
                                case E_FlowType.FlowBoth:
                                    ApplicationData jad = MainControlService.JobsAssignmentData.TaskList.First().ApplicationList.First();
                                    if (jad.PMHData.FDG_VR_Good())
                                    {
                                        GoodWarning = TranslationSource.Instance["FlightDisplay_Text_FDGDataLoaded"];
                                    }
                                    else
                                    {
                                        BadWarning = TranslationSource.Instance["FlightDisplay_Text_FDGDataLoadedNo"];
                                    }
                                    break;
                            }
                            break;
                    }
                }
                else if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Liquid)
                {
                    // Liquid mode shows the offset arrow only when offsets are enabled, no cancel
                    // or failure is pending, an offset type is set, and the offset has been
                    // applied.
                    if (MainControlService.ApplicationOffsetModel.Enabled)
                    {
                        if (MainControlService.ApplicationOffsetModel.WindInputSource == E_WindInputSource.AIMMS)
                        {
                            // With AIMMS as the wind source, a missing heartbeat is a Bad warning
                            // whatever the offset state.
                            if (!MainControlService.CurrentStatus.AIMMSData.HeartBeating())
                            {
                                BadWarning = TranslationSource.Instance["FlightDisplay_Text_NoAIMMSData"];
                            }
                        }

                        // A cancelled wind capture shows a Caution until more than 5 s after
                        // CancelledTime, then the flag clears itself. Because this comes before
                        // the failure branch, a cancel hides a failure message while the cancel is
                        // shown.
                        if (MainControlService.CurrentStatus.ApplicationOffsetStatus.Cancelled)
                        {
                            CautionWarning = TranslationSource.Instance["FlightDisplay_Text_WindCaptureCancelled"];
                            if ((DateTime.UtcNow + CurrentStatus.UTCOffset - MainControlService.CurrentStatus.ApplicationOffsetStatus.CancelledTime).TotalSeconds > 5)
                            {
                                MainControlService.CurrentStatus.ApplicationOffsetStatus.Cancelled = false;
                            }

                            OffsetArrowVisibility = Visibility.Collapsed;
                        }
                        else if (MainControlService.CurrentStatus.ApplicationOffsetStatus.WindAnalysisFailed)
                        {
                            // The failure message adds the wind analysis status name on a second
                            // line, and it clears itself in the same way after 5 s.
                            BadWarning = string.Format(TranslationSource.Instance["FlightDisplay_Text_WindAnalysisFailed"] + "\r\n{0}" , MainControlService.CurrentStatus.AIMMSData.WindAnalysisStatus.ToName(false, true));
                            if ((DateTime.UtcNow + CurrentStatus.UTCOffset - MainControlService.CurrentStatus.ApplicationOffsetStatus.WindAnalysisFailedTime).TotalSeconds > 5)
                            {
                                MainControlService.CurrentStatus.ApplicationOffsetStatus.WindAnalysisFailed = false;
                            }

                            OffsetArrowVisibility = Visibility.Collapsed;
                        }
                        else if(MainControlService.CurrentStatus.ApplicationOffsetData.ApplicationOffsetType == E_ApplicationOffsetType.None)
                        {
                            if (MainControlService.ApplicationOffsetModel.WindInputSource != E_WindInputSource.Direct &&
                                MainControlService.ApplicationOffsetModel.WindInputSource == E_WindInputSource.AIMMS)
                            {
                                // Capture progress appears only with a live AIMMS heartbeat and an
                                // AIMMS wind source, while no offset type is set yet.
                                if (MainControlService.CurrentStatus.AIMMSData.HeartBeating())
                                {
                                    switch (MainControlService.CurrentStatus.AIMMSData.CaptureState)
                                    {
                                        case E_AIMMSLoggingForCaptureState.LoggingLeg1:
                                            // Leg 1 progress appears once at least one sample
                                            // exists. It shows the remaining seconds and the
                                            // running average heading and altitude.
                                            if (MainControlService.CurrentStatus.AIMMSData.SamplesLeg1 > 0)
                                            {
                                                CautionWarning = String.Format(
                                                    TranslationSource.Instance["FlightDisplay_Text_AIMMSLogging1"],
                                                    MainControlService.CurrentStatus.AIMMSData.RemainingSecondsLeg1.FormattedValueText(""),
                                                    MainControlService.CurrentStatus.AIMMSData.AverageHeadingLeg1.FormattedText(),
                                                    MainControlService.CurrentStatus.AIMMSData.AverageAltitudeLeg1.FormattedText());
                                            }
                                            break;
                                        case E_AIMMSLoggingForCaptureState.WaitingToStartLeg2:
                                            // Between legs, the pilot is told the ideal reciprocal
                                            // heading, the offset and the leg 1 altitude.
                                            CautionWarning = String.Format(TranslationSource.Instance["FlightDisplay_Text_TurnRecipricalHeading"],
                                                    MainControlService.CurrentStatus.AIMMSData.Leg2IdealHeading.FormattedValueText(""),
                                                    MainControlService.CurrentStatus.AIMMSData.Leg2Offset.FormattedValueText(""),
                                                    MainControlService.CurrentStatus.AIMMSData.AverageAltitudeLeg1.FormattedValueText(""));
                                            break;
                                        case E_AIMMSLoggingForCaptureState.Leg2:
                                            // Leg 2 progress follows the same rule as leg 1, using
                                            // the leg 2 values. Other capture states show no text.
                                            if (MainControlService.CurrentStatus.AIMMSData.SamplesLeg2 > 0)
                                            {
                                                CautionWarning = String.Format(
                                                    TranslationSource.Instance["FlightDisplay_Text_AIMMSLogging2"],
                                                    MainControlService.CurrentStatus.AIMMSData.RemainingSecondsLeg2.FormattedValueText(""),
                                                    MainControlService.CurrentStatus.AIMMSData.AverageHeadingLeg2.FormattedText(),
                                                    MainControlService.CurrentStatus.AIMMSData.AverageAltitudeLeg2.FormattedText());
                                            }
                                            break;
                                    }
                                }
                            }

                            OffsetArrowVisibility = Visibility.Collapsed;
                        }
                        else
                        {
                            if(MainControlService.CurrentStatus.ApplicationOffsetData.Applied)
                            {
                                OffsetArrowVisibility = Visibility.Visible;

                                // The label is the offset distance with F0 formatting, then the
                                // direction value only with a degree sign.
                                OffsetDistanceText = string.Format("{0} @ {1}°", MainControlService.CurrentStatus.ApplicationOffsetData.Offset.FormattedValueText("F0"),
                                                                    MainControlService.CurrentStatus.ApplicationOffsetData.OffsetDirection.FormattedValueOnlyText("F0"));

                                // The arrow is rotated into screen space. In CourseUp the heading
                                // is subtracted, so an offset at 90° with a heading of 30° draws
                                // at 60°. In NorthUp the raw direction is used.
                                switch(MainControlService.DisplayControlModel.ScreenOrientation)
                                {
                                    case E_ScreenOrientation.CourseUp:
                                        OffsetArrowRotation = MainControlService.CurrentStatus.ApplicationOffsetData.OffsetDirection.UserValue - MainControlService.CurrentStatus.TrackingData.RecentHeadingAverage(ConfigManagerService.TrackingInput).UserValue;
                                        break;
                                    case E_ScreenOrientation.ABLineUp:
                                        double dir;

                                        // In ABLineUp with fewer than two markers on the current
                                        // field, the recent heading is used as in CourseUp.
                                        // Otherwise the negated map heading is used, normalized by
                                        // TrackingData.NormalizeAngle.
                                        if(MainControlService.CurrentStatus.Swathing.FieldSwathMarkers[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber].Count < 2)
                                        {
                                            dir = MainControlService.CurrentStatus.TrackingData.RecentHeadingAverage(ConfigManagerService.TrackingInput).UserValue;
                                        }
                                        else
                                        {
                                            dir = TrackingData.NormalizeAngle(-1 * MapHeading);
                                        }

                                        OffsetArrowRotation = MainControlService.CurrentStatus.ApplicationOffsetData.OffsetDirection.UserValue - dir;
                                        break;
                                    case E_ScreenOrientation.NorthUp:
                                        OffsetArrowRotation = MainControlService.CurrentStatus.ApplicationOffsetData.OffsetDirection.UserValue;
                                        break;
                                }
                            }
                            else
                            {
                                OffsetArrowVisibility = Visibility.Collapsed;
                            }
                        }
                    }
                    else
                    {
                        OffsetArrowVisibility = Visibility.Collapsed;
                    }

                    // Liquid IntelliFlow in FlowBoth needs a PMap whose flow mode is Liquid.
                    // Otherwise a Bad warning is raised.
                    if (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.IntelliFlow &&
                        MainControlService.ApplicationFlowControlLiquidModel.FlowTypeLiquid == E_FlowType.FlowBoth )
                    {
                        if (!MainControlService.JobsAssignmentData.TaskList.FirstOrDefault().ApplicationList.FirstOrDefault().PMHData.PMap ||
                            MainControlService.JobsAssignmentData.TaskList.FirstOrDefault().ApplicationList.FirstOrDefault().PMHData.PMapFlowMode != E_FlowMode.Liquid)
                        {
                            BadWarning = TranslationSource.Instance["FlightDisplay_Text_NoLiquidPMapVariable"];
                        }
                    }

                    if (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.IntelliFlow)
                    {
                        if (MainControlService.CurrentStatus.IntelliFlowStatus.IntelliFlowConnected())
                        {
                            if (MainControlService.CurrentStatus.Applying)
                            {
                                // The applied rate is compared with the target later, and only
                                // while applying.
                                double appRate = MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryAppliedRate.Value;
                                double tolerance = 0;

                                // The tolerance enum becomes a fraction, for example Percent_15
                                // becomes 0.15. Off, or any value not listed, leaves 0, which
                                // turns the check below off.
                                switch (MainControlService.DevicesLiquidAdvancedModel.FilterTolerance)
                                {
                                    case E_IFLiquidFilterTolerance.Off:
                                        tolerance = 0;
                                        break;
                                    case E_IFLiquidFilterTolerance.Percent_05:
                                        tolerance = .05;
                                        break;
                                    case E_IFLiquidFilterTolerance.Percent_10:
                                        tolerance = .1;
                                        break;
                                    case E_IFLiquidFilterTolerance.Percent_15:
                                        tolerance = .15;
                                        break;
                                    case E_IFLiquidFilterTolerance.Percent_20:
                                        tolerance = .20;
                                        break;
                                    case E_IFLiquidFilterTolerance.Percent_25:
                                        tolerance = .25;
                                        break;
                                    case E_IFLiquidFilterTolerance.Percent_30:
                                        tolerance = .30;
                                        break;
                                    case E_IFLiquidFilterTolerance.Percent_35:
                                        tolerance = .35;
                                        break;
                                    case E_IFLiquidFilterTolerance.Percent_40:
                                        tolerance = .40;
                                        break;
                                    case E_IFLiquidFilterTolerance.Percent_45:
                                        tolerance = .45;
                                        break;
                                    case E_IFLiquidFilterTolerance.Percent_50:
                                        tolerance = .50;
                                        break;
                                }

                                // The check waits FilterToleranceHoldoff seconds after
                                // StartPaintTime, so start-up transients do not warn. With a
                                // target of 10 and a tolerance of 0.15, the allowed band is 8.5 to
                                // 11.5, and an applied rate of 12 warns.
                                if ((DateTime.UtcNow + CurrentStatus.UTCOffset - MainControlService.CurrentStatus.StartPaintTime).TotalSeconds > MainControlService.DevicesLiquidAdvancedModel.FilterToleranceHoldoff.Value)
                                {
                                    if (tolerance > 0)
                                    {
                                        if (appRate > MainControlService.LiquidApplicationRate(true).Value * (1 + tolerance) ||
                                            appRate < MainControlService.LiquidApplicationRate(true).Value * (1 - tolerance))
                                        {
                                            BadWarning = TranslationSource.Instance["FlightDisplay_Text_FlowOutOfTolerance"];
                                        }
                                    }
                                }
                            }

                            // A detected boom bypass, during application or at startup, is checked
                            // after the tolerance test and replaces its message.
                            if (MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryBoomBypassDuringApplicationDetected ||
                                MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryBoomBypassAtStartupDetected)
                            {
                                BadWarning = TranslationSource.Instance["FlightDisplay_Text_CheckBypass"];
                            }

                            switch (MainControlService.DevicesLiquidAccessoriesModel.FlowSwitchInput)
                            {
                                // NotSetup does no flow switch check.
                                case E_FlowSwitchRequirements.NotSetup:
                                    break;
                                case E_FlowSwitchRequirements.ModeratelyFlexible:
                                    // Moderately flexible gives a no-flow Caution when the applied
                                    // rate is exactly 0 while the boom is flowing.
                                    if (MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryAppliedRate.Value == 0 &&
                                        MainControlService.CurrentStatus.FalconGateBoomFlowing)
                                    {
                                        CautionWarning = TranslationSource.Instance["FlowControl_Text_NoFlow"];
                                    }

                                    break;
                                case E_FlowSwitchRequirements.HighlyControlled:
                                    // Highly controlled needs all five conditions together:
                                    // heartbeat, the applying machine state, the boom flowing, the
                                    // pressure switch on, and an applied rate of exactly 0.
                                    if (MainControlService.CurrentStatus.IntelliFlowStatus.HeartBeating &&
                                        MainControlService.CurrentStatus.IntelliFlowStatus.MachineState == E_IF_Machine_State.Applying &&
                                        MainControlService.CurrentStatus.FalconGateBoomFlowing &&
                                        MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryBoomPressureSwitch &&
                                        MainControlService.CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryAppliedRate.Value == 0)
                                    {
                                        CautionWarning = TranslationSource.Instance["FlowControl_Text_NoFlow"];
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            // Without an IntelliFlow connection, the rate, bypass and flow switch
                            // checks are all skipped, and only this warning is set.
                            BadWarning = TranslationSource.Instance["Global_Text_NoFlowControl"];
                        }
                    }
                    else if (MainControlService.ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.Legacy_SoftQuip )
                    {
                        if (MainControlService.CurrentStatus.LegacyIntelliFlowStatus.HeartBeating)
                        {
                            // The legacy controller gives no-flow when the rate is 0 while the
                            // boom is flowing and the hopper is open, but only while it has a
                            // heartbeat.
                            if (MainControlService.CurrentStatus.LegacyIntelliFlowStatus.AppliedRate.Value == 0 &&
                                MainControlService.CurrentStatus.FalconGateBoomFlowing &&
                                MainControlService.CurrentStatus.LegacyIntelliFlowStatus.Status_Hopper_Open)
                            {
                                CautionWarning = TranslationSource.Instance["FlowControl_Text_NoFlow"];
                            }
                        }
                        else
                        {
                            BadWarning = TranslationSource.Instance["Global_Text_NoFlowControl"];
                        }
                    }

                    if (MainControlService.ApplicationFlowControlModel.IsLiquidFlowMode() && MainControlService.DevicesBoomsModel.HasBoom())
                    {
                        // For a Micronair boom, a Bad warning appears when MicronairMaximum
                        // reports a warning and a maximum exists. It shows the drop spinner text
                        // against the active boom's MaxRPM.
                        if (MainControlService.DevicesBoomsModel.ActiveBoom().BoomControl == E_BoomControl.Micronair)
                        {
                            ( bool warning, string dropSpinner, SLDouble maxRPMWarning, bool hasMaximum ) = MainControlService.MicronairMaximum();

                            if(warning && hasMaximum)
                            {
                                BadWarning = String.Format(TranslationSource.Instance["Global_Text_Micronair"] + " {0} > {1}", dropSpinner, MainControlService.DevicesBoomsModel.ActiveBoom().MaxRPM().FormattedValueText(""));
                            }
                        }
                    }
                }
                else if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.Fire)
                {
                    OffsetArrowVisibility = Visibility.Collapsed;

                    // Fire mode checks only the TranslandFireII controller. With no heartbeat, no
                    // controller is reported. Otherwise, if GPS speed is set but not reflected
                    // back, speed loss is reported.
                    if (MainControlService.ApplicationFlowControlFireModel.FlowControllerFire == E_FlowController.TranslandFireII)
                    {
                        if(!MainControlService.CurrentStatus.TranslandFireIIData.HeartBeating)
                        {
                            BadWarning = "No Fire Controller Detected";
                        }
                        else if (MainControlService.CurrentStatus.TranslandFireIIData.GPSSpeed && !MainControlService.CurrentStatus.TranslandFireIIData.ReflectedGPSSpeed)
                        {
                            BadWarning = "Fire Controller Not Receiving Speed";
                        }
                    }
                }
                else
                {
                    OffsetArrowVisibility = Visibility.Collapsed;
                }

// The extra button has one owner at a time, in this order: an active wind capture gives Cancel,
// then dropping an obstacle line gives Cancel Obstacle Line, then the obstacle snooze state
// machine.
if (MainControlService.CurrentStatus.AIMMSData.CaptureState != E_AIMMSLoggingForCaptureState.Idle &&
    MainControlService.CurrentStatus.AIMMSData.CaptureState != E_AIMMSLoggingForCaptureState.Complete)
{
    ExtraButtonText = TranslationSource.Instance["FlightDisplay_Text_CancelWindCapture"];
    ExtraButtonVisibility = (Visibility.Visible);
    ExtraButtonBackground = GlobalBrushes.Orange;
}
else if (MainControlService.CurrentStatus.DroppingObstacleLine != E_DroppingObstacleLine.None)
{
    ExtraButtonText = "Cancel Obstacle Line";
    ExtraButtonVisibility = (Visibility.Visible);
    ExtraButtonBackground = GlobalBrushes.Orange;
}
      else
{
      // The snooze states go NotSnoozed, then AwaitingSnooze30, then the 1 min or 5 min waits,
      // then Snooze30Active. ObstacleSnoozeState is shared status and is also changed outside this
      // method.
      if (MainControlService.MappingObstaclesModel.WarningActive)
      {
          switch (MainControlService.CurrentStatus.ObstacleSnoozeState)
          {
              case E_ObstacleSnoozeState.NotSnoozed:
                  // Three or more warning points with at least one obstacle moves the state to
                  // AwaitingSnooze30. The button itself only appears on the next call, because
                  // this branch does not change its visibility in that case.
                  if (MainControlService.CurrentStatus._newLightbarADSBWarningPointList.Count >= 3)
                  {
                      bool needSnooze = false;

                      foreach (LightbarADSBWarningPoint  lwp in MainControlService.CurrentStatus._newLightbarADSBWarningPointList)
                      {
                          if (lwp.IsObstacle)
                          {
                              needSnooze = true;
                              break;
                          }
                      }

                      if (needSnooze)
                      {
                          // Only the state changes here. The AwaitingSnooze30 case draws the
                          // button on the next call.
                          MainControlService.CurrentStatus.ObstacleSnoozeState = E_ObstacleSnoozeState.AwaitingSnooze30;
                      }
                      else
                      {
                          ExtraButtonVisibility = (Visibility.Collapsed);
                      }
                  }
                  else
                  {
                      ExtraButtonVisibility = (Visibility.Collapsed);
                  }
                  break;
              case E_ObstacleSnoozeState.AwaitingSnooze30:
                  ExtraButtonText = string.Format("Snooze Obstacles 30 Seconds");
                  ExtraButtonVisibility = (Visibility.Visible);
                  ExtraButtonBackground = GlobalBrushes.Orange;

                  // While waiting, the offer is withdrawn as soon as there are fewer than three
                  // points or none of them is an obstacle.
                  if (MainControlService.CurrentStatus._newLightbarADSBWarningPointList.Count >= 3)
                  {
                      bool needSnooze = false;

                      foreach (LightbarADSBWarningPoint lwp in MainControlService.CurrentStatus._newLightbarADSBWarningPointList)
                      {
                          if (lwp.IsObstacle)
                          {
                              needSnooze = true;
                              break;
                          }
                      }

                      if (!needSnooze)
                      {
                          MainControlService.CurrentStatus.ObstacleSnoozeState = E_ObstacleSnoozeState.NotSnoozed;
                      }
                  }
                  else
                  {
                      MainControlService.CurrentStatus.ObstacleSnoozeState = E_ObstacleSnoozeState.NotSnoozed;
                  }

                  break;
              case E_ObstacleSnoozeState.AwaitingSnooze1min:
                  // This is a 2 s window after ObstactleSnoozeClick. After more than 2 s, the
                  // state becomes Snooze30Active, and the label below is still drawn for this
                  // call.
                  if ((DateTime.UtcNow + CurrentStatus.UTCOffset - MainControlService.CurrentStatus.ObstactleSnoozeClick).TotalSeconds > 2)
                  {
                      MainControlService.CurrentStatus.ObstacleSnoozeState = E_ObstacleSnoozeState.Snooze30Active;
                  }

                  ExtraButtonText = string.Format("Snooze Obstacles 1 Min");
                  ExtraButtonVisibility = (Visibility.Visible);
                  ExtraButtonBackground = GlobalBrushes.Orange;
                  break;
              case E_ObstacleSnoozeState.AwaitingSnooze5min:
                  // Same 2 s rule as the 1 min wait. This one also moves to Snooze30Active.
                  if ((DateTime.UtcNow + CurrentStatus.UTCOffset - MainControlService.CurrentStatus.ObstactleSnoozeClick).TotalSeconds > 2)
                  {
                      MainControlService.CurrentStatus.ObstacleSnoozeState = E_ObstacleSnoozeState.Snooze30Active;
                  }

                  ExtraButtonText = string.Format("Snooze Obstacles 5 Mins");
                  ExtraButtonVisibility = (Visibility.Visible);
                  ExtraButtonBackground = GlobalBrushes.Orange;
                  break;
              case E_ObstacleSnoozeState.Snooze30Active:
                  // The label changes every 2 s on a 4 s cycle. Seconds with s of 0 or 1 show the
                  // countdown, and s of 2 or 3 show the stop prompt. For example, :13 gives 1, the
                  // countdown, and :14 gives 2, the stop text.
                  int s = (DateTime.UtcNow + CurrentStatus.UTCOffset).Second % 4;

                  if (s < 2)
                  {
                      // The countdown is the time until ObstactleSnoozeEnd with F0 formatting, so
                      // 12.6 s remaining shows as 13.
                      ExtraButtonText = string.Format("Obstacle Snoozing: {0:F0}", (MainControlService.CurrentStatus.ObstactleSnoozeEnd - (DateTime.UtcNow + CurrentStatus.UTCOffset)).TotalSeconds);
                      ExtraButtonVisibility = (Visibility.Visible);
                      ExtraButtonBackground = GlobalBrushes.Orange;
                  }
                  else
                  {
                      ExtraButtonText = "Click to Stop Snooze";
                      ExtraButtonVisibility = (Visibility.Visible);
                      ExtraButtonBackground = GlobalBrushes.Orange;
                  }
                  break;
          }
      }
      else
      {
          ExtraButtonVisibility = (Visibility.Collapsed);
      }
}

                // A single return mark is rotated relative to the aircraft. A negative
                // ReturnedMarkHeadingDeg means there is no heading. The angle is the mark heading
                // minus the recent heading minus 90, truncated to an int. For example, 180 minus
                // 90 minus 90 gives 0.
                if (CurrentMark != null && CurrentMark.Count == 1)
                {
                    if (MainControlService.CurrentStatus.ReturnedMarkHeadingDeg >= 0)
                    {
                        CurrentMark[0].RotationAngle = (int) (MainControlService.CurrentStatus.ReturnedMarkHeadingDeg -
                                                              MainControlService.CurrentStatus.TrackingData
                                                                  .RecentHeadingAverage(ConfigManagerService.TrackingInput)
                                                                  .UserValue - 90);
                    }
                }

                // One-shot: the flag is cleared, saving the application offset is flagged as
                // needed, and the existing drift offset dialog is published once.
                if (MainControlService.CurrentStatus.ApplicationOffsetStatus.ShowLoadedOffsetWarning)
                {
                    MainControlService.CurrentStatus.ApplicationOffsetStatus.ShowLoadedOffsetWarning = false;

                    MainControlService.CurrentStatus.DoActions.SaveApplicationOffset.SetActionNeeded();

                    MessageDialogInputData iop = new MessageDialogInputData(TranslationSource.Instance["FlightDisplay_Text_JobExistingDriftOffset"], E_MessageDialogButtons.OK, "", false, false, E_MessageDialogType.JobExistingDriftOffset);
                    iop.MessageDialogType = E_MessageDialogType.JobExistingDriftOffset;

                    EventAggregator.GetEvent<ShowDialog>().Publish(iop);
                }

                // Only one banner is shown, chosen by severity: red for Bad, then orange for
                // Caution, then green for Good. It is hidden when all three are empty.
                if (BadWarning.Length > 0)
                {
                    WarningVisibility = Visibility.Visible;
                    WarningBackground = GlobalBrushes.Red;
                    WarningText = BadWarning;
                }
                else if (CautionWarning.Length > 0)
                {
                    WarningVisibility = Visibility.Visible;
                    WarningBackground = GlobalBrushes.Orange;
                    WarningText = CautionWarning;
                }
                else if (GoodWarning.Length > 0)
                {
                    WarningVisibility = Visibility.Visible;
                    WarningBackground = GlobalBrushes.Green;
                    WarningText = GoodWarning;
                }
                else
                {
                    WarningVisibility = Visibility.Collapsed;
                }

                

                if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                {
                    logTime += string.Format("\t4.0 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - lastTime).TotalMilliseconds);
                    lastTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
                }



                // Info boxes depend on the flow setup. Setups that are not handled here collapse
                // all five boxes.
                if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryGate)
                {
                    // IntelliFlow dry gate uses boxes 1 to 3 for pump, trigger and arm. Each is
                    // green when On and gray otherwise, and boxes 4 and 5 are collapsed.
                    if (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.IntelliFlowDryGate || MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.IntelliFlow)
                    {
                        Infobox1Visibility = Visibility.Visible;
                        Infobox2Visibility = Visibility.Visible;
                        Infobox3Visibility = Visibility.Visible;
                        Infobox4Visibility = Visibility.Collapsed;
                        Infobox5Visibility = Visibility.Collapsed;

                        Infobox2Background = MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.TriggerSwitchState == E_OnOff.On ? GlobalBrushes.Green : GlobalBrushes.Gray;
                        Infobox3Background = MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.ArmSwitchState == E_OnOff.On ? GlobalBrushes.Green : GlobalBrushes.Gray;
                        Infobox1Background = MainControlService.CurrentStatus.IntelliFlowStatus.DryGateStatus.PumpStatus == E_OnOff.On ? GlobalBrushes.Green : GlobalBrushes.Gray;
                        Infobox1Text = TranslationSource.Instance["FlightDisplay_Box_Pump"];
                        Infobox2Text = TranslationSource.Instance["FlightDisplay_Box_Trigger"];
                        Infobox3Text = TranslationSource.Instance["FlightDisplay_Box_Arm"];
                    }
                    else if (MainControlService.ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.ffTLElectric)
                    {
                        // The TL electric gate uses box 1 for trigger and box 2 for arm.
                        // Temperature and load are shown only while the gate is heartbeating.
                        Infobox1Visibility = Visibility.Visible;
                        Infobox1Background = MainControlService.CurrentStatus.TLElectricGateStatus.Trigger ? GlobalBrushes.Green : GlobalBrushes.Gray;
                        Infobox1Text = TranslationSource.Instance["FlightDisplay_Box_Trigger"];

                        Infobox2Visibility = Visibility.Visible;
                        Infobox2Background = MainControlService.CurrentStatus.TLElectricGateStatus.Arm ? GlobalBrushes.Green : GlobalBrushes.Gray;
                        Infobox2Text = TranslationSource.Instance["FlightDisplay_Box_Arm"];

                        if(MainControlService.CurrentStatus.TLElectricGateStatus.HeartBeating == E_TLEGHeartbeatingStatus.Heartbeating)
                        {
                            Infobox3Visibility = Visibility.Visible;
                            Infobox3Text = string.Format("Temp: {0}", MainControlService.CurrentStatus.TLElectricGateStatus.Temperature.FormattedValueText(""));
                            // The temperature box background comes from GetConcernTempBrush for
                            // the raw temperature value.
                            Infobox3Background = GetConcernTempBrush(MainControlService.CurrentStatus.TLElectricGateStatus.Temperature.Value);

                            // When both the gate firmware and the Falcon uP firmware compare at or
                            // above the listed versions, box 4 shows motor load. Otherwise it only
                            // shows Idle or Active.
                            if(MainControlService.CurrentStatus.TLElectricGateStatus.FirmwwareVersionInfo.Compare(MainControlService.VersionData.TLEGFirmware.VersionInfoList[1]) >= 0 &&
                                    MainControlService.CurrentStatus.FalconuPStatus.FirmwareVersionInfo.Compare(MainControlService.VersionData.Falcon_uPFirmware.VersionInfoList[10]) >= 0)
                            {
                                Infobox4Visibility = Visibility.Visible;

                                if (MainControlService.CurrentStatus.TLElectricGateStatus.ReceivedOpMode == E_TLElectricGateOpMode.Idle)
                                {
                                    Infobox4Background = GlobalBrushes.Gray;
                                    Infobox4Text = string.Format("Idle");
                                }
                                else if(MainControlService.CurrentStatus.TLElectricGateStatus.CurrentMotorLoad >= 0 && MainControlService.CurrentStatus.TLElectricGateStatus.CurrentMotorLoad <= 100)
                                {
                                    Infobox4Background = GetConcernBrush(MainControlService.CurrentStatus.TLElectricGateStatus.CurrentMotorLoad);
                                    Infobox4Text = string.Format("Load: {0}%", MainControlService.CurrentStatus.TLElectricGateStatus.CurrentMotorLoad);
                                }
                                else
                                {
                                    Infobox4Background = GlobalBrushes.Gray;
                                    Infobox4Text = string.Format("Load: Err");
                                }
                            }
                            else
                            {
                                Infobox4Visibility = Visibility.Visible;

                                if(MainControlService.CurrentStatus.TLElectricGateStatus.ReceivedOpMode == E_TLElectricGateOpMode.Idle)
                                {
                                    Infobox4Background = GlobalBrushes.Gray;
                                    Infobox4Text = string.Format("Idle");
                                }
                                else
                                {
                                    Infobox4Background = GlobalBrushes.Orange;
                                    Infobox4Text = string.Format("Active");
                                }
                            }
                        }
                        else
                        {
                            Infobox3Visibility = Visibility.Collapsed;
                            Infobox4Visibility = Visibility.Collapsed;
                        }

                        // The security box appears only when the switch is required. An override
                        // is orange. Otherwise the box is red while Security is set and gray when
                        // it is not.
                        if(MainControlService.DevicesElectricGateSetupModel.RequireSecuritySwitch == E_SecuritySwitchUsage.Required)
                        {
                            Infobox5Visibility = Visibility.Visible;

                            if (MainControlService.CurrentStatus.TLElectricGateStatus.IgnoreSecurity)
                            {
                                Infobox5Background = GlobalBrushes.Orange;
                                Infobox5Text = TranslationSource.Instance["FlightDisplay_Text_SecurityOverridden"];
                            }
                            else
                            {
                                Infobox5Background = MainControlService.CurrentStatus.TLElectricGateStatus.Security ? GlobalBrushes.Red : GlobalBrushes.Gray;

                                if(MainControlService.CurrentStatus.TLElectricGateStatus.Security)
                                {
                                    if(MainControlService.CurrentStatus.TLElectricGateStatus.SecurityOpMode == E_TLElectricGateOpMode.HoldForTemp)
                                    {
                                        // While the gate holds for temperature, the text cycles
                                        // three messages on a 6 s cycle using the second modulo 6:
                                        // 0–1 holding, 2–3 the hold temperature, 4–5 the current
                                        // temperature. For example, second 27 gives 3, the second
                                        // message.
                                        switch(( DateTime.UtcNow + CurrentStatus.UTCOffset ).Second % 6)
                                        {
                                            case 0:
                                            case 1:
                                                Infobox5Text = TranslationSource.Instance["FlightDisplay_Text_SecurityHoldingGate"];
                                                break;
                                            case 2:
                                            case 3:
                                                // An SLDouble temperature holding 65 with F1 format
                                                // is built each time this case runs, only to produce
                                                // the formatted text placed into the hold message.
                                                SLDouble alpha = new SLDouble(TranslationSource.Instance["DiagGPS_Text_InternalTemperature"], 65, E_ValueUnitTypes.Temperature,
                                                                              E_ValueLimitType.None, E_ValueLimitType.None, double.MinValue, double.MaxValue, 5, E_FormatSpecifiers.F1,
                                                                              double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None,
                                                                              double.MinValue, double.MaxValue, 0, E_FormatSpecifiers.None);

                                                Infobox5Text = string.Format(TranslationSource.Instance["FlightDisplay_Text_WillHoldUntilMotorTemp"], alpha.FormattedValueText(""));
                                                break;
                                            case 4:
                                            case 5:
                                                Infobox5Text = MainControlService.CurrentStatus.TLElectricGateStatus.Temperature.FormattedText();
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        Infobox5Text = TranslationSource.Instance["DiagFlow_Text_Security"];
                                    }
                                }
                                else
                                {
                                    Infobox5Text = TranslationSource.Instance["DiagFlow_Text_Security"];
                                }
                            }
                        }
                        else
                        {
                            Infobox5Visibility = Visibility.Collapsed;
                        }
                    }
                    else
                    {
                        Infobox1Visibility = Visibility.Collapsed;
                        Infobox2Visibility = Visibility.Collapsed;
                        Infobox3Visibility = Visibility.Collapsed;
                        Infobox4Visibility = Visibility.Collapsed;
                        Infobox5Visibility = Visibility.Collapsed;
                    }
                }
                else if (MainControlService.ApplicationFlowControlModel.FlowMode == E_FlowMode.DryMetered &&
                         MainControlService.ApplicationFlowControlDryMeteredModel.FlowControllerDryMetered == E_FlowController.Path_Innovations &&
                         MainControlService.ApplicationFlowControlDryMeteredModel.MeterateActiveState == E_MeterateActiveState.MeterateActive)
                {
                    Infobox2Visibility = Visibility.Collapsed;
                    Infobox3Visibility = Visibility.Collapsed;
                    Infobox4Visibility = Visibility.Collapsed;
                    Infobox5Visibility = Visibility.Collapsed;

                    Infobox1Visibility = Visibility.Visible;

                    // The metered motor is checked for RPM errors only while the voltage is above
                    // 0. Error values not listed leave box 1 as it was. With no voltage, the box
                    // is gray.
                    if (MainControlService.CurrentStatus.CurrentMeterateVoltage.Value > 0)
                    {
                        switch (MainControlService.CurrentStatus.MeterateRPM_Error)
                        {
                            case E_MeterateRPM_Error.None:
                                Infobox1Background = GlobalBrushes.Green;
                                Infobox1Text = TranslationSource.Instance["FlightDisplay_Box_Motor"];
                                break;
                            case E_MeterateRPM_Error.LessThanZero:
                                Infobox1Background = GlobalBrushes.Red;
                                Infobox1Text = TranslationSource.Instance["FlightDisplay_Box_MotorOutOfRange"];
                                break;
                            case E_MeterateRPM_Error.TooHigh:
                                Infobox1Background = GlobalBrushes.Red;
                                Infobox1Text = TranslationSource.Instance["FlightDisplay_Box_MotorOutOfRange"];
                                break;
                        }
                    }
                    else
                    {
                        Infobox1Background = GlobalBrushes.Gray;
                        Infobox1Text = TranslationSource.Instance["FlightDisplay_Box_Motor"];
                    }
                }
                else
                {
                    Infobox1Visibility = Visibility.Collapsed;
                    Infobox2Visibility = Visibility.Collapsed;
                    Infobox3Visibility = Visibility.Collapsed;
                    Infobox4Visibility = Visibility.Collapsed;
                    Infobox5Visibility = Visibility.Collapsed;
                }

                // The simulator text is refreshed only while its panel is visible. It shows speed
                // and heading from the simulator input on two lines.
                if (SimulatorPanelVisibility == Visibility.Visible)
                {
                    string text = "";

                    text += TranslationSource.Instance["FlightDisplay_Text_Speed"] + " " + MainControlService.CurrentStatus.TrackingData.RecentGroundSpeedAverage(E_TrackingInputSelection.Simulator).FormattedValueText("") + "\r\n";
                    text += TranslationSource.Instance["FlightDisplay_Text_Heading"] + " " + MainControlService.CurrentStatus.TrackingData.RecentHeadingAverage(E_TrackingInputSelection.Simulator).FormattedValueText("");

                    SimText = text;
                }

                if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                {
                    logTime += string.Format("\t5.0 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - lastTime).TotalMilliseconds);
                    lastTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
                }

                // While an obstacle line is being dropped, only button 0, Mark Obstacle Line, is
                // offered, and buttons 1 to 3 are cleared.
                if(MainControlService.CurrentStatus.DroppingObstacleLine != E_DroppingObstacleLine.None)
                {
                    BottomButton0Text = "Mark Obstacle Line";
                    BottomButton0Visibility = Visibility.Visible;
                    BottomButton1Text = "";
                    BottomButton1Visibility = Visibility.Collapsed;
                    BottomButton2Text = "";
                    BottomButton2Visibility = Visibility.Collapsed;
                    BottomButton3Text = "";
                    BottomButton3Visibility = Visibility.Collapsed;
                }
            else
                        {
                            // Bottom buttons follow the flight mode and then the current field's
                            // swath state. Flight modes without a case leave the buttons as they
                            // were.
                            switch (MainControlService.CurrentStatus.CurrentFlightMode)
                            {
                                case E_FlightMode.SwathPattern:
                                case E_FlightMode.LineAB:
                                case E_FlightMode.LineZZ:
                                case E_FlightMode.Spiral:
                                case E_FlightMode.LineCancel:
                                    // The swath-type modes use font size 20. Returning sets 18,
                                    // and Advised does not change it.
                                    BottomButton0FontSize = 20;

                                    // Swath state, markers and directions are all per-field arrays
                                    // indexed by CurrentFieldNumber.
                                    switch (MainControlService.CurrentStatus.Swathing.FieldSwathState[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber])
                                    {
                                        case E_SwathState.Target:
                                            SetMarkVisibility = Visibility.Collapsed;

                                            if (MainControlService.CurrentStatus.Swathing.CurrentPattern != E_PatternType.MultiB2B)
                                            {
                                                // The Set button names the next marker letter, 'A'
                                                // plus marker plus 1. Marker -1 gives A and marker 0
                                                // gives B.
                                                BottomButton1Text = string.Format(TranslationSource.Instance["FlightDisplay_Button_Set"],
                                                    (char) ('A' + MainControlService.CurrentStatus.Swathing
                                                        .FieldCurrentMarker[
                                                            MainControlService.CurrentStatus.Swathing
                                                                .CurrentFieldNumber] + 1));
                                                BottomButton1Visibility = Visibility.Visible;

                                                // Undo names the current marker letter and appears
                                                // only once a marker exists, that is at index 0 or
                                                // above. With marker 0, the buttons read Set B and
                                                // Undo A.
                                                if (MainControlService.CurrentStatus.Swathing.FieldCurrentMarker[
                                                        MainControlService.CurrentStatus.Swathing.CurrentFieldNumber] >=
                                                    0)
                                                {
                                                    BottomButton0Text = string.Format(
                                                        TranslationSource.Instance["FlightDisplay_Button_Undo"],
                                                        (char) ('A' + MainControlService.CurrentStatus.Swathing
                                                            .FieldCurrentMarker[
                                                                MainControlService.CurrentStatus.Swathing
                                                                    .CurrentFieldNumber]));
                                                    BottomButton0Visibility = Visibility.Visible;
                                                }
                                                else
                                                {
                                                    BottomButton0Text = "";
                                                    // Hidden keeps the button's layout space, so the
                                                    // other buttons do not move. Collapsed does not keep
                                                    // it.
                                                    BottomButton0Visibility = Visibility.Hidden;
                                                }

                                                switch (MainControlService.CurrentStatus.Swathing.CurrentPattern)
                                                {
                                                    case E_PatternType.QuickTrackX:
                                                        BottomButton2Text =
                                                            MainControlService.CurrentStatus.Swathing
                                                                .FieldCurrentPatternDirection[
                                                                    MainControlService.CurrentStatus.Swathing
                                                                        .CurrentFieldNumber].ToName();
                                                        BottomButton2Visibility = Visibility.Visible;

                                                        // The start button appears only when the pattern
                                                        // begins back-to-back and the post-B2B pattern has
                                                        // not started yet.
                                                        if(MainControlService.PatternSwathPatternModel.GetPatternStartBackToBack() && !MainControlService.CurrentStatus.Swathing.PostB2B_InPattern)
                                                        {
                                                            BottomButton3Text = TranslationSource.Instance["FlightDisplay_Button_StartQTX"];
                                                            BottomButton3Visibility = Visibility.Visible;
                                                        }
                                                        else
                                                        {
                                                            BottomButton3Text = "";
                                                            BottomButton3Visibility = Visibility.Collapsed;
                                                        }
                                                        break;
                                                    case E_PatternType.BackToBack:
                                                    case E_PatternType.Expand:
                                                    case E_PatternType.BackToBackSkip:
                                                        BottomButton2Text =
                                                            MainControlService.CurrentStatus.Swathing
                                                                .FieldCurrentPatternDirection[
                                                                    MainControlService.CurrentStatus.Swathing
                                                                        .CurrentFieldNumber].ToName();
                                                        BottomButton2Visibility = Visibility.Visible;
                                                        BottomButton3Text = "";
                                                        BottomButton3Visibility = Visibility.Collapsed;
                                                        break;
                                                    case E_PatternType.QuickRacetrack:
                                                        BottomButton2Text = "";
                                                        BottomButton2Visibility = Visibility.Collapsed;

                                                        if (MainControlService.PatternSwathPatternModel.GetPatternStartBackToBack() && !MainControlService.CurrentStatus.Swathing.PostB2B_InPattern)
                                                        {
                                                            BottomButton3Text = TranslationSource.Instance["FlightDisplay_Button_StartQRT"];
                                                            BottomButton3Visibility = Visibility.Visible;
                                                        }
                                                        else
                                                        {
                                                            BottomButton3Text = "";
                                                            BottomButton3Visibility = Visibility.Collapsed;
                                                        }
                                                        break;
                                                    case E_PatternType.Flex:
                                                        BottomButton2Text =
                                                            MainControlService.CurrentStatus.Swathing
                                                                .FieldCurrentPatternDirection[
                                                                    MainControlService.CurrentStatus.Swathing
                                                                        .CurrentFieldNumber].ToName();
                                                        BottomButton2Visibility = Visibility.Visible;
                                                        BottomButton3Text = "";
                                                        BottomButton3Visibility = Visibility.Collapsed;
                                                        break;
                                                    default:
                                                        BottomButton2Text = "";
                                                        BottomButton2Visibility = Visibility.Collapsed;
                                                        BottomButton3Text = "";
                                                        BottomButton3Visibility = Visibility.Collapsed;
                                                        break;
                                                }
                                            }
                                            else
                                            {
                                                // MultiB2B adds the 1-based field number to the
                                                // letter. Field index 0 with marker -1 gives Set A1,
                                                // and with marker 0 gives Set B1.
                                                BottomButton1Text = string.Format("Set {0}{1}",
                                                    (char) ('A' + MainControlService.CurrentStatus.Swathing
                                                        .FieldCurrentMarker[
                                                            MainControlService.CurrentStatus.Swathing
                                                                .CurrentFieldNumber] + 1),
                                                    MainControlService.CurrentStatus.Swathing.CurrentFieldNumber + 1);
                                                BottomButton1Visibility = Visibility.Visible;

                                                // Undo targets the current field's A if it has
                                                // markers. Otherwise, from the second field onwards,
                                                // it targets the previous field's B. For example,
                                                // field index 2 with no markers shows Undo B2.
                                                if (MainControlService.CurrentStatus.Swathing.FieldSwathMarkers[
                                                    MainControlService.CurrentStatus.Swathing.CurrentFieldNumber]
                                                    .Count > 0 ||
                                                    MainControlService.CurrentStatus.Swathing.CurrentFieldNumber > 0)
                                                {
                                                    if (MainControlService.CurrentStatus.Swathing
                                                        .FieldSwathMarkers[
                                                            MainControlService.CurrentStatus.Swathing
                                                                .CurrentFieldNumber].Count > 0)
                                                    {
                                                        BottomButton0Text = $"Undo A{MainControlService.CurrentStatus.Swathing.CurrentFieldNumber + 1}";
                                                        BottomButton0Visibility = Visibility.Visible;
                                                    }
                                                    else
                                                    {
                                                        BottomButton0Text = $"Undo B{MainControlService.CurrentStatus.Swathing.CurrentFieldNumber}";
                                                        BottomButton0Visibility = Visibility.Visible;
                                                    }
                                                }
                                                else
                                                {
                                                    BottomButton0Text = "";
                                                    BottomButton0Visibility = Visibility.Hidden;
                                                }

                                                BottomButton2Text = $"Field {MainControlService.CurrentStatus.Swathing.CurrentFieldNumber + 1}: {MainControlService.CurrentStatus.Swathing.FieldCurrentPatternDirection[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber].ToName()}";
                                                BottomButton2Visibility = Visibility.Visible;

                                                // No More Fields is offered from the third field
                                                // onwards (index 2 or above) whenever the current
                                                // marker is not 0. For example, index 2 with marker
                                                // -1 shows it.
                                                if (MainControlService.CurrentStatus.Swathing.CurrentFieldNumber >= 2 &&
                                                    MainControlService.CurrentStatus.Swathing.FieldCurrentMarker[
                                                        MainControlService.CurrentStatus.Swathing.CurrentFieldNumber] !=
                                                    0)
                                                {
                                                    BottomButton3Text = "No More Fields";
                                                    BottomButton3Visibility = Visibility.Visible;
                                                }
                                                else
                                                {
                                                    BottomButton3Text = "";
                                                    BottomButton3Visibility = Visibility.Collapsed;
                                                }
                                            }

                                            break;
                                        case E_SwathState.Set:
                                            // In the Set state the set-mark control is shown.
                                            // Decrement appears only once the swath number is
                                            // above 0.
                                            SetMarkVisibility = Visibility.Visible;

                                            switch (MainControlService.CurrentStatus.Swathing.CurrentPattern)
                                            {
                                                case E_PatternType.QuickTrackX:
                                                    BottomButton0Text = TranslationSource.Instance["FlightDisplay_Button_Dec"];
                                                    BottomButton0Visibility = MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber] > 0 ? Visibility.Visible : Visibility.Hidden;

                                                    BottomButton1Text = TranslationSource.Instance["FlightDisplay_Button_Inc"];
                                                    BottomButton1Visibility = Visibility.Visible;

                                                    BottomButton2Text = MainControlService.CurrentStatus.Swathing.FieldCurrentPatternDirection[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber].ToName();
                                                    // The direction button shows only until left and
                                                    // right have been set for this field.
                                                    BottomButton2Visibility = MainControlService.CurrentStatus.Swathing.FieldLeftRightSet[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber] == false ? Visibility.Visible : Visibility.Collapsed;

                                                    BottomButton3Text = TranslationSource.Instance["FlightDisplay_Button_StartQTX"];
                                                    BottomButton3Visibility = Visibility.Visible;

                                                    break;
                                                case E_PatternType.QuickRacetrack:
                                                    BottomButton0Text = TranslationSource.Instance["FlightDisplay_Button_Dec"];
                                                    BottomButton0Visibility = MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber] > 0 ? Visibility.Visible : Visibility.Hidden;

                                                    BottomButton1Text = TranslationSource.Instance["FlightDisplay_Button_Inc"];
                                                    BottomButton1Visibility = Visibility.Visible;

                                                    BottomButton2Text = MainControlService.CurrentStatus.Swathing.FieldCurrentPatternDirection[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber].ToName();
                                                    BottomButton2Visibility = MainControlService.CurrentStatus.Swathing.FieldLeftRightSet[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber] == false ? Visibility.Visible : Visibility.Collapsed;

                                                    BottomButton3Text = TranslationSource.Instance["FlightDisplay_Button_StartQTX"];
                                                    // Start is offered once the swath number reaches
                                                    // FieldBeyondPositiveNumber for this field.
                                                    BottomButton3Visibility = MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber] >= MainControlService.CurrentStatus.Swathing.FieldBeyondPositiveNumber[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber] ? Visibility.Visible : Visibility.Collapsed;
                                                    break;
                                                case E_PatternType.Racetrack:
                                                    BottomButton0Text = TranslationSource.Instance["FlightDisplay_Button_Dec"];
                                                    BottomButton0Visibility = MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber] > 0 ? Visibility.Visible : Visibility.Hidden;

                                                    BottomButton1Text = TranslationSource.Instance["FlightDisplay_Button_Inc"];
                                                    BottomButton1Visibility = Visibility.Visible;

                                                    BottomButton2Text = MainControlService.CurrentStatus.Swathing.FieldCurrentPatternDirection[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber].ToName();
                                                    BottomButton2Visibility = MainControlService.CurrentStatus.Swathing.FieldLeftRightSet[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber] == false ? Visibility.Visible : Visibility.Collapsed;

                                                    BottomButton3Text = TranslationSource.Instance["FlightDisplay_Button_StartRTK"];
                                                    BottomButton3Visibility = MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber] >= MainControlService.CurrentStatus.Swathing.FieldBeyondPositiveNumber[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber] ? Visibility.Visible : Visibility.Collapsed;
                                                    break;
                                                // Patterns without a case in the Set state leave all
                                                // bottom buttons unchanged.
                                                default:
                                                    break;
                                            }

                                            break;
                                        case E_SwathState.StateToggle:
                                            SetMarkVisibility = Visibility.Collapsed;

                                            BottomButton1Text = string.Format(TranslationSource.Instance["FlightDisplay_Button_Set"], (char)('A' + MainControlService.CurrentStatus.Swathing.FieldCurrentMarker[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber] + 1));
                                            BottomButton1Visibility = Visibility.Visible;

                                            // In StateToggle, button 0 is collapsed once a marker
                                            // exists, and its text is not changed.
                                            if (MainControlService.CurrentStatus.Swathing.FieldCurrentMarker[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber] >= 0)
                                            {
                                                BottomButton0Visibility = Visibility.Collapsed;
                                            }
                                            else
                                            {
                                                BottomButton0Text = "";
                                                BottomButton0Visibility = Visibility.Hidden;
                                            }


                                            switch (MainControlService.CurrentStatus.Swathing.CurrentPattern)
                                            {
                                                default:
                                                    BottomButton2Text = "";
                                                    BottomButton2Visibility = Visibility.Collapsed;
                                                    BottomButton3Text = "";
                                                    BottomButton3Visibility = Visibility.Collapsed;
                                                    break;
                                            }

                                            break;
                                        case E_SwathState.Active:
                                            SetMarkVisibility = Visibility.Visible;

                                            switch (MainControlService.CurrentStatus.Swathing.CurrentPattern)
                                            {
                                                case E_PatternType.Flex:
                                                    // Flex draws buttons for its active FlexPattern. A
                                                    // FlexPattern without a case leaves the buttons
                                                    // unchanged.
                                                    switch (MainControlService.CurrentStatus.Swathing.FlexPattern)
                                                    {
                                                        case E_PatternType.BackToBack:
                                                            BottomButton0Text = TranslationSource.Instance["FlightDisplay_Button_Dec"];
                                                            BottomButton0Visibility = Visibility.Visible;

                                                            BottomButton1Text = TranslationSource.Instance["FlightDisplay_Button_Inc"];
                                                            BottomButton1Visibility = Visibility.Visible;

                                                            BottomButton2Text = MainControlService.CurrentStatus.Swathing.FieldCurrentPatternDirection[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber].ToName();
                                                            BottomButton2Visibility = Visibility.Visible;

                                                            BottomButton3Text = "";
                                                            BottomButton3Visibility = Visibility.Collapsed;
                                                            break;
                                                        case E_PatternType.BackToBackSkip:
                                                            BottomButton0Text = TranslationSource.Instance["FlightDisplay_Button_Dec"];
                                                            BottomButton0Visibility = Visibility.Visible;

                                                            BottomButton1Text = TranslationSource.Instance["FlightDisplay_Button_Inc"];
                                                            BottomButton1Visibility = Visibility.Visible;

                                                            BottomButton2Text = MainControlService.CurrentStatus.Swathing.FieldCurrentPatternDirection[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber].ToName();
                                                            BottomButton2Visibility = Visibility.Visible;

                                                            BottomButton3Text = MainControlService.CurrentStatus.Swathing.OddsEvens == E_PatternOddsEvens.Evens ? TranslationSource.Instance["FlightDisplay_Button_Evens"] : TranslationSource.Instance["FlightDisplay_Button_Odds"];
                                                            BottomButton3Visibility = Visibility.Visible;
                                                            break;
                                                        case E_PatternType.QuickTrackX:
                                                            BottomButton0Text = TranslationSource.Instance["FlightDisplay_Button_Dec"];
                                                            BottomButton0Visibility = Visibility.Visible;

                                                            BottomButton1Text = TranslationSource.Instance["FlightDisplay_Button_Inc"];
                                                            BottomButton1Visibility = Visibility.Visible;

                                                            BottomButton2Text = "";
                                                            BottomButton2Visibility = Visibility.Collapsed;

                                                            BottomButton3Text = "";
                                                            BottomButton3Visibility = Visibility.Collapsed;
                                                            break;
                                                    }
                                                    break;
                                                case E_PatternType.BackToBack:
                                                    BottomButton0Text = TranslationSource.Instance["FlightDisplay_Button_Dec"];
                                                    BottomButton0Visibility = Visibility.Visible;

                                                    BottomButton1Text = TranslationSource.Instance["FlightDisplay_Button_Inc"];
                                                    BottomButton1Visibility = Visibility.Visible;

                                                    BottomButton2Text = MainControlService.CurrentStatus.Swathing.FieldCurrentPatternDirection[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber].ToName();
                                                    BottomButton2Visibility = Visibility.Visible;

                                                    BottomButton3Text = "";
                                                    BottomButton3Visibility = Visibility.Collapsed;
                                                    break;
                                                case E_PatternType.MultiB2B:
                                                    BottomButton0Text = TranslationSource.Instance["FlightDisplay_Button_Dec"];
                                                    BottomButton0Visibility = Visibility.Visible;

                                                    BottomButton1Text = TranslationSource.Instance["FlightDisplay_Button_Inc"];
                                                    BottomButton1Visibility = Visibility.Visible;

                                                    // Counts unfinished fields and stops at 2. Skip is
                                                    // shown only when at least two remain, so the last
                                                    // unfinished field cannot be skipped. For example,
                                                    // with 3 fields where only the first is finished,
                                                    // the count is 2 and Skip is shown.
                                                    int unfinishedFields = 0;

                                                    for (int field = 0; field < MainControlService.CurrentStatus.Swathing.TotalFields; field++)
                                                    {
                                                        if (!MainControlService.CurrentStatus.MultiB2BFieldFinished[field])
                                                        {
                                                            unfinishedFields++;
                                                        }

                                                        if (unfinishedFields >= 2)
                                                        {
                                                            break;
                                                        }
                                                    }

                                                    if (unfinishedFields >= 2)
                                                    {
                                                        BottomButton2Text = string.Format("Skip Field {0}", MainControlService.CurrentStatus.Swathing.CurrentFieldNumber + 1);
                                                        BottomButton2Visibility = Visibility.Visible;
                                                    }
                                                    else
                                                    {
                                                        // Only visibility changes here, so the old Skip text
                                                        // stays behind the collapsed button.
                                                        BottomButton2Visibility = Visibility.Collapsed;
                                                    }

                                                    BottomButton3Text = "";
                                                    BottomButton3Visibility = Visibility.Collapsed;

                                                    break;
                                                case E_PatternType.BackToBackSkip:
                                                    BottomButton0Text = TranslationSource.Instance["FlightDisplay_Button_Dec"];
                                                    BottomButton0Visibility = Visibility.Visible;

                                                    BottomButton1Text = TranslationSource.Instance["FlightDisplay_Button_Inc"];
                                                    BottomButton1Visibility = Visibility.Visible;

                                                    BottomButton2Text = MainControlService.CurrentStatus.Swathing.FieldCurrentPatternDirection[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber].ToName();
                                                    BottomButton2Visibility = Visibility.Visible;

                                                    BottomButton3Text = MainControlService.CurrentStatus.Swathing.OddsEvens == E_PatternOddsEvens.Evens ? TranslationSource.Instance["FlightDisplay_Button_Evens"] : TranslationSource.Instance["FlightDisplay_Button_Odds"];
                                                    BottomButton3Visibility = Visibility.Visible;
                                                    break;
                                                case E_PatternType.QuickRacetrack:
                                                    BottomButton0Text = TranslationSource.Instance["FlightDisplay_Button_Dec"];
                                                    BottomButton0Visibility = Visibility.Visible;

                                                    BottomButton1Text = TranslationSource.Instance["FlightDisplay_Button_Inc"];
                                                    BottomButton1Visibility = Visibility.Visible;

                                                    // During a repeat, an End Repeat button is offered.
                                                    if(MainControlService.CurrentStatus.Swathing.CurrentPatternRepeat)
                                                    {
                                                        BottomButton2Text = TranslationSource.Instance["FlightDisplay_Button_EndRpt"];
                                                        BottomButton2Visibility = Visibility.Visible;
                                                    }
                                                    else
                                                    {
                                                        BottomButton2Text = "";
                                                        BottomButton2Visibility = Visibility.Collapsed;
                                                    }

                                                    BottomButton3Text = "";
                                                    BottomButton3Visibility = Visibility.Collapsed;

                                                    break;
                                                case E_PatternType.Racetrack:
                                                    BottomButton0Text = TranslationSource.Instance["FlightDisplay_Button_Dec"];
                                                    BottomButton0Visibility = Visibility.Visible;

                                                    BottomButton1Text = TranslationSource.Instance["FlightDisplay_Button_Inc"];
                                                    BottomButton1Visibility = Visibility.Visible;

                                                    if (MainControlService.CurrentStatus.Swathing.CurrentPatternRepeat)
                                                    {
                                                        BottomButton2Text = TranslationSource.Instance["FlightDisplay_Button_EndRpt"];
                                                        BottomButton2Visibility = Visibility.Visible;
                                                    }
                                                    else
                                                    {
                                                        BottomButton2Text = "";
                                                        BottomButton2Visibility = Visibility.Collapsed;
                                                    }

                                                    BottomButton3Text = "";
                                                    BottomButton3Visibility = Visibility.Collapsed;

                                                    break;
                                                case E_PatternType.QuickTrackX:
                                                    BottomButton0Text = TranslationSource.Instance["FlightDisplay_Button_Dec"];
                                                    // For QuickTrackX in the Active state, decrement
                                                    // appears only after left and right have been set
                                                    // for the field.
                                                    BottomButton0Visibility = MainControlService.CurrentStatus.Swathing.FieldLeftRightSet[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber] ? Visibility.Visible : Visibility.Hidden;


                                                    BottomButton1Text = TranslationSource.Instance["FlightDisplay_Button_Inc"];
                                                    BottomButton1Visibility = Visibility.Visible;

                                                    BottomButton2Text = MainControlService.CurrentStatus.Swathing.FieldCurrentPatternDirection[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber].ToName();
                                                    BottomButton2Visibility = MainControlService.CurrentStatus.Swathing.FieldLeftRightSet[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber] == false ? Visibility.Visible : Visibility.Collapsed;

                                                    if (MainControlService.CurrentStatus.Swathing.CurrentPatternRepeat)
                                                    {
                                                        BottomButton3Text = TranslationSource.Instance["FlightDisplay_Button_EndRpt"];
                                                        BottomButton3Visibility = Visibility.Visible;
                                                    }
                                                    else
                                                    {
                                                        BottomButton3Text = "";
                                                        BottomButton3Visibility = Visibility.Collapsed;
                                                    }

                                                    break;
                                                case E_PatternType.Expand:
                                                    BottomButton0Text = TranslationSource.Instance["FlightDisplay_Button_Dec"];
                                                    // Expand shows decrement for any swath number other
                                                    // than 0, negative ones included.
                                                    BottomButton0Visibility = MainControlService.CurrentStatus.Swathing.FieldCurrentSwathNumber[MainControlService.CurrentStatus.Swathing.CurrentFieldNumber] != 0 ? Visibility.Visible : Visibility.Hidden;

                                                    BottomButton1Text = TranslationSource.Instance["FlightDisplay_Button_Inc"];
                                                    BottomButton1Visibility = Visibility.Visible;

                                                    BottomButton2Text = "";
                                                    BottomButton2Visibility = Visibility.Collapsed;
                                                    BottomButton3Text = "";
                                                    BottomButton3Visibility = Visibility.Collapsed;
                                                    break;
                                                default:
                                                    BottomButton0Text = TranslationSource.Instance["FlightDisplay_Button_Dec"];
                                                    BottomButton0Visibility = Visibility.Visible;

                                                    BottomButton1Text = TranslationSource.Instance["FlightDisplay_Button_Inc"];
                                                    BottomButton1Visibility = Visibility.Visible;


                                                    BottomButton2Text = "";
                                                    BottomButton2Visibility = Visibility.Collapsed;
                                                    BottomButton3Text = "";
                                                    BottomButton3Visibility = Visibility.Collapsed;
                                                    break;
                                            }
                                            break;
                                        // IdleAuto and any unlisted swath state clear all bottom
                                        // buttons and the set-mark control.
                                        case E_SwathState.IdleAuto:
                                            SetMarkVisibility = Visibility.Collapsed;
                                            BottomButton1Text = "";
                                            BottomButton1Visibility = Visibility.Collapsed;
                                            BottomButton0Text = "";
                                            BottomButton0Visibility = Visibility.Collapsed;
                                            BottomButton2Text = "";
                                            BottomButton2Visibility = Visibility.Collapsed;
                                            BottomButton3Text = "";
                                            BottomButton3Visibility = Visibility.Collapsed;
                                            break;
                                        default:
                                            SetMarkVisibility = Visibility.Collapsed;
                                            BottomButton1Text = "";
                                            BottomButton1Visibility = Visibility.Collapsed;
                                            BottomButton0Text = "";
                                            BottomButton0Visibility = Visibility.Collapsed;
                                            BottomButton2Text = "";
                                            BottomButton2Visibility = Visibility.Collapsed;
                                            BottomButton3Text = "";
                                            BottomButton3Visibility = Visibility.Collapsed;
                                            break;
                                    }

                                    break;
                                case E_FlightMode.Returning:
                                    SetMarkVisibility = Visibility.Collapsed;

                                    // Returning offers only Start Guidance, with the smaller 18
                                    // font.
                                    BottomButton0Text = TranslationSource.Instance["FlightDisplay_Button_StartGuidance"];
                                    BottomButton0Visibility = Visibility.Visible;

                                    BottomButton0FontSize = 18;

                                    BottomButton1Text = "";
                                    BottomButton1Visibility = Visibility.Collapsed;
                                    BottomButton2Text = "";
                                    BottomButton2Visibility = Visibility.Collapsed;
                                    BottomButton3Text = "";
                                    BottomButton3Visibility = Visibility.Collapsed;

                                    break;
                                case E_FlightMode.Advised:
                                    SetMarkVisibility = Visibility.Collapsed;

                                    BottomButton0Text = "";
                                    BottomButton0Visibility = Visibility.Collapsed;

                                    BottomButton1Text = "";
                                    BottomButton1Visibility = Visibility.Collapsed;
                                    BottomButton2Text = "";
                                    BottomButton2Visibility = Visibility.Collapsed;
                                    BottomButton3Text = "";
                                    BottomButton3Visibility = Visibility.Collapsed;

                                    break;
                            }
                        }




                        // The button icon is hidden only when the recenter button and all four
                        // bottom buttons are Visible. A Hidden button counts as not visible.
                        if (ReCenterButtonVisibility == Visibility.Visible && BottomButton3Visibility == Visibility.Visible && BottomButton2Visibility == Visibility.Visible && BottomButton1Visibility == Visibility.Visible && BottomButton0Visibility == Visibility.Visible)
                        {
                            ButtonIconVisibility = Visibility.Collapsed;
                        }
                        else
                        {
                            ButtonIconVisibility = Visibility.Visible;
                        }

                if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)

                {
                    logTime += string.Format("\t6.0 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - lastTime).TotalMilliseconds);
                    lastTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
                }



                // Title bar text is updated only when a display is configured. UpdateButtons
                // returns timing text, which is logged only in logging mode.
                if (MainControlService.DisplayDisplaysModel.HasDisplay())
                {
                    if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions) logTime += UpdateButtons();
                    else UpdateButtons();

                    if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                    {
                        logTime += string.Format("\t6.1 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - lastTime).TotalMilliseconds);
                        lastTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    }

                    // In the Menu Bar view, the three title texts and colors come from entries 0
                    // to 2 of the active display's TopDisplayList.
                    if (ConfigManagerService.ActiveView.Equals("Menu Bar"))
                    {
                        _topText0 = GetTopLabelText(MainControlService.DisplayDisplaysModel.ActiveDisplay().TopDisplayList[0]);
                        _topText0Color = GetTopTextForegroundColor(MainControlService.DisplayDisplaysModel.ActiveDisplay().TopDisplayList[0]);

                        if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                        {
                            logTime += string.Format("\t6.2 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - lastTime).TotalMilliseconds);
                            lastTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
                        }

                        _topText1 = GetTopLabelText(MainControlService.DisplayDisplaysModel.ActiveDisplay().TopDisplayList[1]);
                        _topText1Color = GetTopTextForegroundColor(MainControlService.DisplayDisplaysModel.ActiveDisplay().TopDisplayList[1]);

                        if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                        {
                            logTime += string.Format("\t6.3 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - lastTime).TotalMilliseconds);
                            lastTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
                        }

                        _topText2 = GetTopLabelText(MainControlService.DisplayDisplaysModel.ActiveDisplay().TopDisplayList[2]);
                        _topText2Color = GetTopTextForegroundColor(MainControlService.DisplayDisplaysModel.ActiveDisplay().TopDisplayList[2]);

                        if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                        {
                            logTime += string.Format("\t6.4 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - lastTime).TotalMilliseconds);
                            lastTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
                        }

                    }
                    else if (ConfigManagerService.ActiveView.Equals("Main Setup"))
                    {
                        // In Main Setup, the uppercase view name goes in the first slot and the
                        // others are blank. _topText2Color keeps its previous value.
                        _topText0 = ConfigManagerService.ActiveView.ToUpper();
                        _topText1 = string.Empty;
                        _topText2 = string.Empty;
                        _topText0Color = E_GlobalBrush.Black;
                    }
                    else
                    {
                        // In other views, the uppercase menu view name goes first and the view
                        // name third.
                        _topText0 = ConfigManagerService.ActiveMenuView.ToUpper();
                        _topText1 = string.Empty;
                        _topText2 = ConfigManagerService.ActiveView;
                        _topText0Color = E_GlobalBrush.Black;
                        _topText2Color = E_GlobalBrush.Black;
                    }

                    // The color event is published only when one of the colors differs from what
                    // was last sent. The text event below is published on every call.
                    if (_lastTopText0Color != _topText0Color ||
                        _lastTopText1Color != _topText1Color ||
                        _lastTopText2Color != _topText2Color)
                    {
                        EventAggregator.GetEvent<ShelltitleBarLeftTextColorUpdateCommand>().Publish(
                            new Brush[] {GlobalBrushes.ConvertFromEnum(_topText0Color),
                                         GlobalBrushes.ConvertFromEnum(_topText1Color),
                                         GlobalBrushes.ConvertFromEnum(_topText2Color)});
                        _lastTopText0Color = _topText0Color;
                        _lastTopText1Color = _topText1Color;
                        _lastTopText2Color = _topText2Color;
                    }

                    // The three title strings are always sent as one array, in the order 0, 1, 2.
                    EventAggregator.GetEvent<ShellTitleBarLeftTextUpdateCommand>().Publish(new string[] { _topText0, _topText1, _topText2 });



                }

                if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                {
                    logTime += string.Format("\t7.0 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - lastTime).TotalMilliseconds);
                    lastTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
                }

                // The seven hot keys, 0 to 6, are refreshed only when a paged set exists. Text,
                // enable state and background are each fetched per index.
                if (MainControlService.DisplayHotKeysModel.HasHotKeyPagedSet())
                {

                    HotKey0Text = HotKeyText(0);
                    HotKey1Text = HotKeyText(1);
                    HotKey2Text = HotKeyText(2);
                    HotKey3Text = HotKeyText(3);
                    HotKey4Text = HotKeyText(4);
                    HotKey5Text = HotKeyText(5);
                    HotKey6Text = HotKeyText(6);

                    if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                    {
                        logTime += string.Format("\t7.1 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - lastTime).TotalMilliseconds);
                        lastTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    }

                    HotKey0Enable = HotKeyEnable(0);
                    HotKey1Enable = HotKeyEnable(1);
                    HotKey2Enable = HotKeyEnable(2);
                    HotKey3Enable = HotKeyEnable(3);
                    HotKey4Enable = HotKeyEnable(4);
                    HotKey5Enable = HotKeyEnable(5);
                    HotKey6Enable = HotKeyEnable(6);

                    if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                    {
                        logTime += string.Format("\t7.2 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - lastTime).TotalMilliseconds);
                        lastTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    }

                    HotKey0Background = HotKeyBackground(0);
                    HotKey1Background = HotKeyBackground(1);
                    HotKey2Background = HotKeyBackground(2);
                    HotKey3Background = HotKeyBackground(3);
                    HotKey4Background = HotKeyBackground(4);
                    HotKey5Background = HotKeyBackground(5);
                    HotKey6Background = HotKeyBackground(6);

                    // The page number is shown 1-based, so CurrentPage 0 displays as 1.
                    int n = MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().CurrentPage + 1;

                    HotKeyPageText = n.ToString();

                    if (MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().HotKeyPageList.Count > 1)
                    {
                        HotKeyPageNumberVisibility = Visibility.Visible;
                        // With 3 pages and CurrentPage 0, the higher arrow shows and the lower
                        // arrow is hidden. At CurrentPage 2 the opposite holds.
                        HotKeyPageHigherVisibility = MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().HotKeyPageList.Count - 1 > MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().CurrentPage ? Visibility.Visible : Visibility.Hidden;
                        HotKeyPageLowerVisibility = MainControlService.DisplayHotKeysModel.ActiveHotKeyPagedSet().CurrentPage > 0 ? Visibility.Visible : Visibility.Hidden;
                    }
                    else
                    {
                        HotKeyPageHigherVisibility = Visibility.Collapsed;
                        HotKeyPageLowerVisibility = Visibility.Collapsed;
                        HotKeyPageNumberVisibility = Visibility.Collapsed;
                    }
                }
                else
                {
                    HotKeyPageHigherVisibility = Visibility.Collapsed;
                    HotKeyPageLowerVisibility = Visibility.Collapsed;
                    HotKeyPageNumberVisibility = Visibility.Collapsed;
                }

                // Airplane and spray sizes are copied from status on every call.
                AirplaneSize = MainControlService.CurrentStatus.AirplaneSize;
                SpraySize = MainControlService.CurrentStatus.SpraySize;

                if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                {
                    logTime += string.Format("\t8.0 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - lastTime).TotalMilliseconds);
                    lastTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
                }

                // The PIN dialog is published once. _verifyPINShown is not reset here, so later
                // requests are not shown again by this method.
                if (MainControlService.PINVerifyRequired && !_verifyPINShown)
                {
                    EventAggregator.GetEvent<ShowPINVerifyDialog>().Publish();
                    _verifyPINShown = true;
                }

                if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                {
                    logTime += string.Format("\t9.0 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - lastTime).TotalMilliseconds);
                    lastTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
                }

                // The virtual lightbar is refreshed only while visible and a lightbar display
                // exists. The top RGB source follows TopRGBMode, and None sends 0 with the flag
                // set to true.
                if (VirtualLightBarVisibility == Visibility.Visible && MainControlService.LightbarDisplaysModel.HasDisplay())
                {
                    LightbarDisplay ld = MainControlService.LightbarDisplaysModel.ActiveDisplay();

                    switch (ld.TopRGBMode)
                    {
                        case E_LightbarTopBotttomDisplay.Xtrack:
                            SetVirtualRGBs(MainControlService.CurrentStatus.LastLightbarXTrackLED, false, ld);
                            break;
                        case E_LightbarTopBotttomDisplay.AOI:
                            SetVirtualRGBs(MainControlService.CurrentStatus.LastLightbarAOILED, false, ld);
                            break;
                        case E_LightbarTopBotttomDisplay.Application_Rate:
                            SetVirtualRGBs(MainControlService.CurrentStatus.LastLightbarGuidanceLED, false, ld);
                            break;
                        case E_LightbarTopBotttomDisplay.None:
                            SetVirtualRGBs(0, true, ld);
                            break;
                    }

                    // The four text sections 0 to 3 map to VLB1 to VLB4. Text is updated only for
                    // visible sections, so hidden ones keep their old text.
                    for (int i = 0; i < 4; i++)
                    {
                        (bool sectionVisibile, E_LightbarTextDisplay lightbarSection) = MainControlService.LightbarSetupModel.GetVLBSection(i, MainControlService.LightbarDisplaysModel, false);

                        switch (i)
                        {
                            case 0:
                                VLB1Visibility = sectionVisibile ? Visibility.Visible : Visibility.Collapsed;

                                if (sectionVisibile)
                                {
                                    VLB1Text = GetLBText(lightbarSection);
                                }
                                break;
                            case 1:
                                VLB2Visibility = sectionVisibile ? Visibility.Visible : Visibility.Collapsed;

                                if (sectionVisibile)
                                {
                                    VLB2Text = GetLBText(lightbarSection);
                                }
                                break;
                            case 2:
                                VLB3Visibility = sectionVisibile ? Visibility.Visible : Visibility.Collapsed;

                                if (sectionVisibile)
                                {
                                    VLB3Text = GetLBText(lightbarSection);
                                }
                                break;
                            case 3:
                                VLB4Visibility = sectionVisibile ? Visibility.Visible : Visibility.Collapsed;

                                if (sectionVisibile)
                                {
                                    VLB4Text = GetLBText(lightbarSection);
                                }
                                break;
                        }
                    }
                }

                // This section is logged under the same 9.0 tag as the PIN section, so the two are
                // told apart only by their order in the log.
                if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                {
                    logTime += string.Format("\t9.0 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - lastTime).TotalMilliseconds);
                    lastTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
                }

                if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                {
                    // The saved entry is the accumulated section lines followed by the total
                    // milliseconds since startTime.
                    LoggingService.SaveFunctionRunTimeLogFile(String.Format("{0}\tUpdateDisplay: {1}", logTime, (DateTime.UtcNow + CurrentStatus.UTCOffset - startTime).TotalMilliseconds));
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged with a timestamp and the file name, and are not rethrown.
                // Properties already set in this call keep their new values, and the next call
                // starts over.
                _logMessage = string.Format("{0} : Failed  : {1} [{2}].", (DateTime.UtcNow + CurrentStatus.UTCOffset), "UpdateDisplay", CODE_FILE);
LoggingService.SaveLogFile(_logMessage, string.Format("{0} : Exception : {1}.", _logMessage, ex.ToString()));
            }
            finally
            {
                if (CurrentStatus.TemporaryLogAll || threadLogNum != 0)
                {
                    // Closes the thread log started above, using the same call number.
                    LoggingService.StopThreadLog(threadLogNum, threadLogCallNum, "UpdateDisplay", CODE_FILE, true);
                }
                // Cleared last, so a new call is accepted only after logging has finished.
                InUpdateDisplay = false;
            }
        }
    }
}
