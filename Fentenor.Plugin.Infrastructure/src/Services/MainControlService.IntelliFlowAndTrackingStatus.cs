/*
 * Handles the status-change flags raised for flow controllers, a device input, tracking data, and
 * swath increment, decrement and log-load events. Each handler copies fresh data into
 * CurrentStatus and sets flags on a shared FunctionsToRun object, which tells later calculations
 * what to run. Each handler acts only when its StatusChanged flag is set; handlers that read data
 * pull it through GetDataAndClearStatusChanged. TrackingStatusChanged stores the new tracking
 * record, decides whether GPS records are queued through the data service, and finally sets
 * _finishTrackingData. FinishTrackingUpdate acts only on that flag, so it must run after
 * TrackingStatusChanged; it compares CurrentStatus.Applying with LastApplying to start or stop
 * painting. AddGPSDataToQueue is shared state: the increment and decrement handlers set it, and
 * the next tracking update queues a record and clears it.
 */
using Unity;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Units;
using System;
using System.Windows;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class MainControlService : IMainControlService
    {
        #region -------- IntelliFlow --------

        /// <summary>
        /// Copies the primary liquid flow and applied rates from the snapshot in the status-change
        /// slot into CurrentStatus, then requests a flow-control update and refreshes applied-flow
        /// data.
        /// </summary>
        private void IntelliFlowPrimaryRatesStatusChanged(FunctionsToRun functionsToRun)
        {
            // The flag is tested first, so a pass with no change does nothing and leaves
            // functionsToRun untouched.
            if (CurrentStatus.StatusChanges.IntelliFlowPrimaryRates.StatusChanged)
            {
                try
                {
                    // The snapshot is cast to the controller status type; a slot holding any other
                    // type throws InvalidCastException, which the catch below logs.
                    IntelliFlowStatus IF_Status = (IntelliFlowStatus)CurrentStatus.StatusChanges.IntelliFlowPrimaryRates.GetDataAndClearStatusChanged();

                    // Only the two rate values are copied and other snapshot fields are ignored;
                    // assigning through Value keeps the existing objects held by CurrentStatus
                    // rather than replacing them.
                    CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryFlowRate.Value = IF_Status.PrimaryLiquidStatus.PrimaryFlowRate.Value; 
                    CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.PrimaryAppliedRate.Value = IF_Status.PrimaryLiquidStatus.PrimaryAppliedRate.Value;

                    // This only ever sets the flag; several handlers may raise
                    // RunUpdateFlowControl in one pass and none of them resets it.
                    functionsToRun.RunUpdateFlowControl = true;

                    // Called after both rates are stored, so anything it reads from CurrentStatus
                    // already sees the new values.
                    SetFlowAppliedData();
                }
                catch (Exception ex)
                {
                    // The timestamp is UTC shifted by CurrentStatus.UTCOffset and CODE_FILE tags
                    // the source; the first string is the summary and the second appends the full
                    // exception text.
                    string msg = string.Format("{0} : Failed  : IntelliFlowPrimaryRatesStatusChanged [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                    _loggingService.SaveLogFile(msg, string.Format("{0} : Exception : {1}.", msg, ex.ToString()));
                }
            }
        }

        /// <summary>
        /// Stores the primary encoder reading straight from the status-change slot without casting
        /// to a status type. It then asks for a flow-control update and a redraw of the flow
        /// controller diagnostics view, which the rate handlers do not request.
        /// </summary>
        private void IntelliFlowPrimayEncoderStatusChanged(FunctionsToRun functionsToRun)
        {
            if (CurrentStatus.StatusChanges.IntelliFlowPrimayEncoder.StatusChanged)
            {
                try
                {
                    CurrentStatus.IntelliFlowStatus.PrimaryLiquidStatus.CurrentEncoder.Value = CurrentStatus.StatusChanges.IntelliFlowPrimayEncoder.GetDataAndClearStatusChanged();

                    functionsToRun.RunUpdateFlowControl = true;
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsFlowController.SetViewNeedsUpdate();

                    SetFlowAppliedData();
                }
                catch (Exception ex)
                {
                    string msg = string.Format("{0} : Failed  : IntelliFlowPrimayEncoderStatusChanged [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                    _loggingService.SaveLogFile(msg, string.Format("{0} : Exception : {1}.", msg, ex.ToString()));
                }
            }
        }

        /// <summary>
        /// Dual-line mirror of the primary encoder handler; only the change slot and the
        /// CurrentEncoder object written differ.
        /// </summary>
        private void IntelliFlowDualEncoderStatusChanged(FunctionsToRun functionsToRun)
        {
            if (CurrentStatus.StatusChanges.IntelliFlowDualEncoder.StatusChanged)
            {
                try
                {
                    CurrentStatus.IntelliFlowStatus.DualLiquidStatus.CurrentEncoder.Value = CurrentStatus.StatusChanges.IntelliFlowDualEncoder.GetDataAndClearStatusChanged();

                    functionsToRun.RunUpdateFlowControl = true;
                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsFlowController.SetViewNeedsUpdate();

                    SetFlowAppliedData();
                }
                catch (Exception ex)
                {
                    string msg = string.Format("{0} : Failed  : IntelliFlowDualEncoderStatusChanged [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                    _loggingService.SaveLogFile(msg, string.Format("{0} : Exception : {1}.", msg, ex.ToString()));
                }
            }
        }

        /// <summary>
        /// Dual-line counterpart of the primary rates handler: it copies DualFlowRate and
        /// DualAppliedRate and, like that handler, does not mark the diagnostics view.
        /// </summary>
        private void IntelliFlowDualRatesStatusChanged(FunctionsToRun functionsToRun)
        {
            if (CurrentStatus.StatusChanges.IntelliFlowDualRates.StatusChanged)
            {
                try
                {
                    IntelliFlowStatus IF_Status = (IntelliFlowStatus)CurrentStatus.StatusChanges.IntelliFlowDualRates.GetDataAndClearStatusChanged();

                    CurrentStatus.IntelliFlowStatus.DualLiquidStatus.DualFlowRate.Value = IF_Status.DualLiquidStatus.DualFlowRate.Value;
                    CurrentStatus.IntelliFlowStatus.DualLiquidStatus.DualAppliedRate.Value = IF_Status.DualLiquidStatus.DualAppliedRate.Value;

                    functionsToRun.RunUpdateFlowControl = true;

                    SetFlowAppliedData();
                }
                catch (Exception ex)
                {
                    string msg = string.Format("{0} : Failed  : IntelliFlowDualRatesStatusChanged [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                    _loggingService.SaveLogFile(msg, string.Format("{0} : Exception : {1}.", msg, ex.ToString()));
                }
            }
        }

        /// <summary>
        /// Applies a legacy flow-controller record. Hopper and reinit flags and the encoder are
        /// copied as they come, while the rates depend on the reinit flag. Unlike the other
        /// controller handlers, it also requests a general status update and refreshes three views.
        /// </summary>
        private void LegacyIntelliFlowFCDataStatusChanged(FunctionsToRun functionsToRun)
        {
            if (CurrentStatus.StatusChanges.LegacyIntelliFlow_FC_Data.StatusChanged)
            {
                try
                {
                    LegacyIntelliFlowStatus LIF_Status = (LegacyIntelliFlowStatus)CurrentStatus.StatusChanges.LegacyIntelliFlow_FC_Data.GetDataAndClearStatusChanged();

                    CurrentStatus.LegacyIntelliFlowStatus.Status_Hopper_Open = LIF_Status.Status_Hopper_Open;
                    CurrentStatus.LegacyIntelliFlowStatus.Status_Reinit_Ctrl = LIF_Status.Status_Reinit_Ctrl;

                    CurrentStatus.LegacyIntelliFlowStatus.CurrentEncoder.Value = LIF_Status.CurrentEncoder.Value;

                    // The reinit flag is read back right after being copied, so it reflects this
                    // record. While it is set, both rates are forced to zero whatever the record
                    // holds; for example, a record with flow 12.5 and reinit true leaves FlowRate
                    // at 0.
                    if (CurrentStatus.LegacyIntelliFlowStatus.Status_Reinit_Ctrl)
                    {
                        CurrentStatus.LegacyIntelliFlowStatus.AppliedRate.Value = 0;
                        CurrentStatus.LegacyIntelliFlowStatus.FlowRate.Value = 0;
                    }
                    else
                    {
                        // Without reinit, the record's applied and flow rates are taken as sent.
                        if (CurrentStatus.LegacyIntelliFlowStatus.Status_Hopper_Open)
                        {
                            CurrentStatus.LegacyIntelliFlowStatus.AppliedRate.Value = LIF_Status.AppliedRate.Value;
                            CurrentStatus.LegacyIntelliFlowStatus.FlowRate.Value = LIF_Status.FlowRate.Value;
                        }
                        else
                        {
                            CurrentStatus.LegacyIntelliFlowStatus.AppliedRate.Value = LIF_Status.AppliedRate.Value;
                            CurrentStatus.LegacyIntelliFlowStatus.FlowRate.Value = LIF_Status.FlowRate.Value;
                        }
                    }

                    // These flags and the three view requests are raised only after the copy
                    // succeeds; an exception above leaves them unset for this pass.
                    functionsToRun.RunUpdateFlowControl = true;
                    functionsToRun.RunUpdateGeneralStatus = true;

                    CurrentStatus.ViewsNeedsUpdate.DiagnosticsFlowController.SetViewNeedsUpdate();
                    CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlLiquid.SetViewNeedsUpdate();
                    CurrentStatus.ViewsNeedsUpdate.QuickSettings.SetViewNeedsUpdate();

                    SetFlowAppliedData();
                }
                catch (Exception ex)
                {
                    string msg = string.Format("{0} : Failed  : LegacyIntelliFlowFCDataStatusChanged [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                    _loggingService.SaveLogFile(msg, string.Format("{0} : Exception : {1}.", msg, ex.ToString()));
                }
            }
        }

        #endregion

        #region -------- Micronair --------

        /// <summary>
        /// Has no data to copy: it only clears the input flag, then requests a save action and a
        /// refresh of the devices view, leaving the work to whatever handles those requests.
        /// </summary>
        private void MicronairStatusChanged()
        {
            if (CurrentStatus.StatusChanges.FalconMicronairInput.StatusChanged)
            {
                try
                {
                    // Cleared before the requests are raised, so if either call throws, the
                    // exception is logged and the requests for this change are not raised.
                    CurrentStatus.StatusChanges.FalconMicronairInput.ClearStatusChanged();

                    CurrentStatus.DoActions.SaveMicronair.SetActionNeeded();
                    CurrentStatus.ViewsNeedsUpdate.DevicesMicronair.SetViewNeedsUpdate();
                }
                catch (Exception ex)
                {
                    string msg = string.Format("{0} : Failed  : MicronairStatusChanged [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                    _loggingService.SaveLogFile(msg, string.Format("{0} : Exception : {1}.", msg, ex.ToString()));
                }
            }
        }

        #endregion

        #region -------- Tracking --------

        /// <summary>
        /// Main per-update tracking handler. It records whether application is active and replaces
        /// the tracking record. It decides whether to queue GPS status and position records, and
        /// sets the calculation flags that depend on position, flight mode, swath state, polygons
        /// and flow mode.
        /// </summary>
        private void TrackingStatusChanged(FunctionsToRun functionsToRun)
        {
            if (CurrentStatus.StatusChanges.TrackingData.StatusChanged)
            {
                try
                {
                    // Applying() is called before the new record is stored, so anything it reads
                    // from CurrentStatus.TrackingData is still the previous record.
                    bool applying = Applying();
                    CurrentStatus.Applying = applying;

                    // The cast record replaces CurrentStatus.TrackingData as a whole, so every
                    // step below reads the incoming data.
                    CurrentStatus.TrackingData = (TrackingData)CurrentStatus.StatusChanges.TrackingData.GetDataAndClearStatusChanged();

                    // Lightbar tracking is updated for every record, whether or not anything is
                    // queued.
                    functionsToRun.RunUpdateLightbarTracking = true;

                    // A change in applying state forces a record into the queue even when the
                    // speed and interval rules would not, so each start and stop of application is
                    // queued.
                    if (applying != _previouslyApplying)
                    {
                        AddGPSDataToQueue = true;
                        _previouslyApplying = applying;
                    }

                    // Time-based logging only runs when the recent ground speed average is at or
                    // above LoggingSpeed, compared in user units. Below that speed, a record is
                    // queued only by a state change or by an earlier increment or decrement.
                    if (CurrentStatus.TrackingData.RecentGroundSpeedAverage(_configManagerService.TrackingInput).UserValue >= MappingSetupModel.LoggingSpeed.UserValue)
                    {
                        DateTime UTCTime = DateTime.UtcNow + CurrentStatus.UTCOffset;
                        TimeSpan ts = UTCTime - _gpsLoggedTime;
                        // Two intervals apply, one while applying and one otherwise. Example: with
                        // LoggingIntervalSpray 1 and LoggingIntervalNoSpray 5, 1.2 s since the
                        // last log queues a record while applying but not while idle.
                        // _gpsLoggedTime is reset only here, so forced records do not restart the
                        // interval.
                        if ((!applying && ts.TotalSeconds >= MappingSetupModel.LoggingIntervalNoSpray.UserValue) || (applying && ts.TotalSeconds >= MappingSetupModel.LoggingIntervalSpray.UserValue))
                        {
                            _gpsLoggedTime = UTCTime;
                            AddGPSDataToQueue = true;
                        }
                    }

                    // The data index is advanced once per queued update and written into the
                    // tracking record, so the status and position records queued below carry the
                    // same index.
                    if (AddGPSDataToQueue)
                    {
                        _falconDataService.DataIndex++;
                        CurrentStatus.TrackingData.DataIndex = _falconDataService.DataIndex;
                    }

                    // The cached satellite count and source are updated on every change, whether
                    // or not a record is queued, so a change seen while AddGPSDataToQueue is false
                    // is not queued on a later pass.
                    if (CurrentStatus.TrackingData.NumSats.Value != _numSats || CurrentStatus.TrackingData.TrackingSource != _trackingDataSource)
                    {
                        _numSats = CurrentStatus.TrackingData.NumSats.Value;
                        _trackingDataSource = CurrentStatus.TrackingData.TrackingSource;

                        if (AddGPSDataToQueue)
                        {
                            // Only the navigation flag and satellite count carry data. The
                            // navigation field is 1 when the source is InternalGPS and 0
                            // otherwise, and the remaining fields are written as zero.
                            _falconDataService.AddDataToQueue<GPSStatusData>(JobsAssignmentData, new GPSStatusData()
                            {
                                AIMMSGPS = 0,
                                AIMMSNav = _trackingDataSource == E_TrackingDataSource.InternalGPS ? (byte)1 : (byte)0,
                                AIMMSSv = 0,
                                DataIndex = CurrentStatus.TrackingData.DataIndex,
                                DGPS = 0,
                                GDOP = 0,
                                Satellites = (byte)_numSats
                            }, E_LogSettingProfileType.GPSStatusData);
                        }
                    }

                    if (AddGPSDataToQueue)
                    {
                        // Half of the actual swath width is stored, and the averaged ground speed
                        // is scaled by 1000/3600 (36 becomes 10). Track is the recent heading
                        // average for the configured input, and XTrack is the current cross-track
                        // error.
                        _falconDataService.AddDataToQueue<GPSData>(JobsAssignmentData, new GPSData()
                        {
                            Altitude = CurrentStatus.TrackingData.Height.Value,
                            Applying = applying,
                            CenterLineShift = GetSwathCenterlineShift().Value,
                            DataIndex = CurrentStatus.TrackingData.DataIndex,
                            GPSTime = CurrentStatus.TrackingData.GPSTime,
                            HalfSwathWidth = GetActualSwathWidth().Value / 2.0,
                            Latency = CurrentStatus.TrackingData.Latency,
                            Latitude = CurrentStatus.TrackingData.Latitude.UserValue,
                            Longitude = CurrentStatus.TrackingData.Longitude.UserValue,
                            NavStatus = CurrentStatus.TrackingData.NavStatus,
                            ReceivedDataTime = CurrentStatus.TrackingData.ReceivedDataTime,
                            Speed = CurrentStatus.TrackingData.RecentGroundSpeedAverage(_configManagerService.TrackingInput).Value * 1000.0 / 60.0 / 60.0,
                            StdDev = CurrentStatus.TrackingData.StdDev,
                            Track = CurrentStatus.TrackingData.RecentHeadingAverage(_configManagerService.TrackingInput).Value,
                            TrackingSource = CurrentStatus.TrackingData.TrackingSource,
                            XTrack = CurrentStatus.SwathingResults.CrossTrackError.Value
                        }, E_LogSettingProfileType.GPSData);

                        // Cleared only after the position record is queued, which consumes both a
                        // request set above and one left by the increment or decrement handlers.
                        AddGPSDataToQueue = false;
                    }

                    // The flight display and GPS error calculation are refreshed on every tracking
                    // update, logged or not, and ADS-B and obstacle warnings are refreshed as well
                    // while that control is active.
                    CurrentStatus.ViewsNeedsUpdate.FlightDisplayTracking.SetViewNeedsUpdate();

                    functionsToRun.RunGPSErrorCalculation = true;

                    if (MappingADSBControlModel.Active) functionsToRun.RunADSB_and_ObstacleWarningCalculation = true;

                    // Outside BackToBackMulti only field 0 is checked. BackToBackMulti uses
                    // the current field number instead, and there the adjacent and extension
                    // applying states do not start the calculations.
                    if (CurrentStatus.Swathing.CurrentPattern != E_PatternType.BackToBackMulti)
                    {
                        // Swathing calculations start while any of the three applying states
                        // holds, or while ferrying with the current marker equal to 1.
                        if ((CurrentStatus.Swathing.FieldSwathState[0] == E_SwathState.Applying || CurrentStatus.Swathing.FieldSwathState[0] == E_SwathState.AdjacentApplying || CurrentStatus.Swathing.FieldSwathState[0] == E_SwathState.ExtensionApplying) ||
                            (CurrentStatus.Swathing.FieldSwathState[0] == E_SwathState.Ferrying && CurrentStatus.Swathing.FieldCurrentMarker[0] == 1))
                            functionsToRun.RunSwathingCalculations = true;
                    }
                    else
                    {
                        if (CurrentStatus.Swathing.FieldSwathState[CurrentStatus.Swathing.CurrentFieldNumber] == E_SwathState.Applying ||
                            (CurrentStatus.Swathing.FieldSwathState[CurrentStatus.Swathing.CurrentFieldNumber] == E_SwathState.Ferrying && CurrentStatus.Swathing.FieldCurrentMarker[CurrentStatus.Swathing.CurrentFieldNumber] == 1))
                            functionsToRun.RunSwathingCalculations = true;
                    }

                    // Direction guidance is only requested while ferrying: pin-type targets run
                    // the pin direction calculation, border targets run the polygon one, and other
                    // ferrying types and flight modes set nothing.
                    switch (CurrentStatus.CurrentFlightMode)
                    {
                        case E_FlightMode.Ferrying:
                            {
                                switch (CurrentStatus.CurrentFerryingType)
                                {
                                    case E_FerryingType.PointA:
                                    case E_FerryingType.PointB:
                                    case E_FerryingType.FieldPoint:
                                    case E_FerryingType.PinFuturePoint:
                                        functionsToRun.RunCalculateDirectionToPin = true;
                                        break;
                                    case E_FerryingType.PolyBorderA:
                                    case E_FerryingType.PolyBorderB:
                                        functionsToRun.RunCalculateDirectionToPoly = true;
                                        break;
                                    default:
                                        break;
                                }
                                break;
                            }
                        default:
                            break;
                    }

                    // Polygon calculations are requested whenever at least one polygon is loaded.
                    if (CurrentStatus.Polygons.CurrentPolygons.Count > 0) functionsToRun.RunPolygonCalculations = true;
                    // Flow control is requested on every tracking record only for
                    // PrimaryFlowRateSelect, TLOpenClose, and DualWheel with the liquid controller
                    // value tested. Other combinations leave RunUpdateFlowControl as set
                    // elsewhere.
                    if (ApplicationFlowControlModel.FlowMode == E_FlowMode.PrimaryFlowRateSelect) functionsToRun.RunUpdateFlowControl = true;
                    else if (ApplicationFlowControlModel.FlowMode == E_FlowMode.DualWheel && ApplicationFlowControlLiquidModel.FlowControllerLiquid == E_FlowController.IntelliFlow) functionsToRun.RunUpdateFlowControl = true;
                    else if (ApplicationFlowControlModel.FlowMode == E_FlowMode.TLOpenClose) functionsToRun.RunUpdateFlowControl = true;

                    // The security override only applies with the target-level dry gate; with any
                    // other dry gate controller, IgnoreSecurity keeps its previous value.
                    if (ApplicationFlowControlDryGateModel.FlowControllerDryGate == E_FlowController.TargetLevel)
                    {
                        // With the switch required and Security set, speed decides the override;
                        // if either condition fails, the override is cleared.
                        if (DevicesElectricGateSetupModel.RequireSecuritySwitch == E_SecuritySwitchUsage.Required && CurrentStatus.TLElectricGateStatus.Security)
                        {
                            switch (_configManagerService.TrackingInput)
                            {
                                case E_TrackingInputSelection.GPS:
                                    // At or above 64.368 on the GPS averaged speed, the override
                                    // is set. When speed falls below it while the override is on,
                                    // the gate's op mode, target level, latched state, arm and
                                    // trigger are copied into the Security fields before clearing
                                    // it. Example: override on, speed drops to 60, OpMode goes to
                                    // SecurityOpMode and IgnoreSecurity becomes false.
                                    if (CurrentStatus.TrackingData.RecentGroundSpeedAverage(E_TrackingInputSelection.GPS).Value >= 64.368)
                                        CurrentStatus.TLElectricGateStatus.IgnoreSecurity = true;
                                    else
                                    {
                                        // The copy happens only on the update where the override
                                        // turns off; later slow updates find IgnoreSecurity false
                                        // and leave the Security fields as they are.
                                        if (CurrentStatus.TLElectricGateStatus.IgnoreSecurity)
                                        {
                                            CurrentStatus.TLElectricGateStatus.SecurityOpMode = CurrentStatus.TLElectricGateStatus.OpMode;
                                            CurrentStatus.TLElectricGateStatus.SecurityTargetLevel = CurrentStatus.TLElectricGateStatus.TargetGateLevel;
                                            CurrentStatus.TLElectricGateStatus.SecurityTargetLatchedState = CurrentStatus.TLElectricGateStatus.TargetLatchedState;
                                            CurrentStatus.TLElectricGateStatus.SecurityArm = CurrentStatus.TLElectricGateStatus.Arm;
                                            CurrentStatus.TLElectricGateStatus.SecurityTrigger = CurrentStatus.TLElectricGateStatus.Trigger;
                                        }

                                        CurrentStatus.TLElectricGateStatus.IgnoreSecurity = false;
                                    }
                                    break;
                                case E_TrackingInputSelection.GPS2:
                                    // The second GPS input gets the same rule only while the
                                    // temporary test mode flag is set; otherwise it always takes
                                    // the below-threshold path, including the one-time copy.
                                    if (CurrentStatus.TemporaryFentenorTestMode && CurrentStatus.TrackingData.RecentGroundSpeedAverage(E_TrackingInputSelection.GPS2).Value >= 64.368)
                                        CurrentStatus.TLElectricGateStatus.IgnoreSecurity = true;
                                    else
                                    {
                                        if (CurrentStatus.TLElectricGateStatus.IgnoreSecurity)
                                        {
                                            CurrentStatus.TLElectricGateStatus.SecurityOpMode = CurrentStatus.TLElectricGateStatus.OpMode;
                                            CurrentStatus.TLElectricGateStatus.SecurityTargetLevel = CurrentStatus.TLElectricGateStatus.TargetGateLevel;
                                            CurrentStatus.TLElectricGateStatus.SecurityTargetLatchedState = CurrentStatus.TLElectricGateStatus.TargetLatchedState;
                                            CurrentStatus.TLElectricGateStatus.SecurityArm = CurrentStatus.TLElectricGateStatus.Arm;
                                            CurrentStatus.TLElectricGateStatus.SecurityTrigger = CurrentStatus.TLElectricGateStatus.Trigger;
                                        }

                                        CurrentStatus.TLElectricGateStatus.IgnoreSecurity = false;
                                    }
                                    break;
                                default:
                                    // Any other tracking input never enables the override and
                                    // never copies the Security fields.
                                    CurrentStatus.TLElectricGateStatus.IgnoreSecurity = false;
                                    break;
                            }
                        }
                        else
                        {
                            CurrentStatus.TLElectricGateStatus.IgnoreSecurity = false;
                        }
                    }

                    // Set last, so FinishTrackingUpdate acts only after a tracking update that
                    // passed every step above without an exception.
                    _finishTrackingData = true;
                }
                catch (Exception ex)
                {
                    string msg = string.Format("{0} : Failed  : TrackingStatusChanged [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                    _loggingService.SaveLogFile(msg, string.Format("{0} : Exception : {1}.", msg, ex.ToString()));
                }
            }
        }

        /// <summary>
        /// Completes a tracking update by comparing CurrentStatus.Applying with LastApplying. On
        /// the first applying update it prepares targets, product and swath data and starts
        /// painting. While applying continues it requests area, time and volume totals. On the
        /// first non-applying update it stops painting and requests the totals once more.
        /// </summary>
        private void FinishTrackingUpdate(FunctionsToRun functionsToRun)
        {
            if (_finishTrackingData)
            {
                // The flag is cleared before the work, so a failure is logged once and is not
                // retried on the next pass.
                _finishTrackingData = false;
                try
                {
                    if (CurrentStatus.Applying)
                    {
                        // Double spray is recomputed from the current position on every applying
                        // update and set false on every non-applying one.
                        CurrentStatus.TrackingData.DoubleSpray = DoubleSprayCalculation(CurrentStatus.TrackingData.Latitude.Value, CurrentStatus.TrackingData.Longitude.Value);

                        // Already applying: only the running totals are requested.
                        if (LastApplying)
                        {
                            functionsToRun.RunTotalAreaTimeCalculation = true;
                            functionsToRun.RunVolumeCalculation = true;
                        }
                        else
                        {
                            // Start of application. Targets and applied data are set first. A
                            // missing product is then created, and a product with unknown flow
                            // mode takes the current mode; each such change requests a product
                            // save.
                            SetFlowTargetData();
                            SetFlowAppliedData();

                            if (CurrentStatus.Product == null)
                            {
                                CurrentStatus.Product = new Product();
                                CurrentStatus.DoActions.SaveProduct.SetActionNeeded();
                            }
                            if (CurrentStatus.Product.FlowMode == E_FlowMode.Unknown)
                            {
                                CurrentStatus.Product.FlowMode = ApplicationFlowControlModel.FlowMode;
                                CurrentStatus.DoActions.SaveProduct.SetActionNeeded();
                            }

                            // StartPaintTime takes the received data time, while both last-paint
                            // times take the GPS time.
                            CurrentStatus.StartPaintTime = CurrentStatus.TrackingData.ReceivedDataTime;
                            CurrentStatus.LastPaintTimeForTotalAreaTime = CurrentStatus.TrackingData.GPSTime;
                            CurrentStatus.LastPaintTimeForVolume = CurrentStatus.TrackingData.GPSTime;

                            // Per-swath quantities roll over only when the current field's swath
                            // number differs from the one last recorded, so restarting on the same
                            // swath keeps accumulating. Example: Minus1 3.0 and current 5.0 become
                            // Minus2 3.0, Minus1 5.0 and current 0.0. Flow modes other than the
                            // three listed keep their history unchanged.
                            if (CurrentStatus.SwathVolWtSwathNumber != CurrentStatus.Swathing.FieldCurrentSwathNumber[CurrentStatus.Swathing.CurrentFieldNumber])
                            {
                                CurrentStatus.SwathVolWtSwathNumber = CurrentStatus.Swathing.FieldCurrentSwathNumber[CurrentStatus.Swathing.CurrentFieldNumber];

                                switch (ApplicationFlowControlModel.FlowMode)
                                {
                                    case E_FlowMode.DualWheel:
                                        CurrentStatus.SwathMinus2VolumeLiquid.Value = CurrentStatus.SwathMinus1VolumeLiquid.Value;
                                        CurrentStatus.SwathMinus1VolumeLiquid.Value = CurrentStatus.SwathVolumeLiquid.Value;
                                        CurrentStatus.SwathVolumeLiquid.Value = 0.0;
                                        break;
                                    case E_FlowMode.QuickChart:
                                        CurrentStatus.SwathMinus2WeightDryGate.Value = CurrentStatus.SwathMinus1WeightDryGate.Value;
                                        CurrentStatus.SwathMinus1WeightDryGate.Value = CurrentStatus.SwathWeightDryGate.Value;
                                        CurrentStatus.SwathWeightDryGate.Value = 0.0;
                                        break;
                                    case E_FlowMode.PrimaryFlowRateSelect:
                                        CurrentStatus.SwathMinus2WeightDryMetered.Value = CurrentStatus.SwathMinus1WeightDryMetered.Value;
                                        CurrentStatus.SwathMinus1WeightDryMetered.Value = CurrentStatus.SwathWeightDryMetered.Value;
                                        CurrentStatus.SwathWeightDryMetered.Value = 0.0;
                                        break;
                                }
                            }

                            // A reference line is added only when the field's current swath number
                            // is 0 and it has no lines; that field is 0 outside BackToBackMulti
                            // and the current field inside it. The line is placed at the current
                            // position with the heading values from TrackingTimeCorrection.
                            if (CurrentStatus.Swathing.CurrentPattern != E_PatternType.BackToBackMulti)
                            {
                                if (CurrentStatus.Swathing.FieldCurrentSwathNumber[0] == 0 && CurrentStatus.Swathing.FieldSwathLines[0].Count == 0)
                                {
                                    (SLDouble ABHeading_Rad, SLDouble sprayHeadingOffset) = TrackingData.TrackingTimeCorrection(CurrentStatus.TrackingData.Latitude.Value, CurrentStatus.TrackingData.Longitude.Value, 10.0,
                                        0.1, CurrentStatus.TrackingData.RecentHeadingAverage(_configManagerService.TrackingInput).Value);

                                    CurrentStatus.Swathing.FieldSwathLinesAdd(new SwathLine(0, GetActualSwathWidth(), CurrentStatus.TrackingData.Latitude.Value, CurrentStatus.TrackingData.Longitude.Value,
                                    ABHeading_Rad.Value, sprayHeadingOffset.Value, E_SwathLineState.Ref), 0);
                                }
                            }
                            else
                            {
                                if (CurrentStatus.Swathing.FieldCurrentSwathNumber[CurrentStatus.Swathing.CurrentFieldNumber] == 0 && CurrentStatus.Swathing.FieldSwathLines[CurrentStatus.Swathing.CurrentFieldNumber].Count == 0)
                                {
                                    (SLDouble ABHeading_Rad, SLDouble sprayHeadingOffset) = TrackingData.TrackingTimeCorrection(CurrentStatus.TrackingData.Latitude.Value, CurrentStatus.TrackingData.Longitude.Value, 10.0,
                                        0.1, CurrentStatus.TrackingData.RecentHeadingAverage(_configManagerService.TrackingInput).Value);

                                    CurrentStatus.Swathing.FieldSwathLinesAdd(new SwathLine(0, GetActualSwathWidth(), CurrentStatus.TrackingData.Latitude.Value, CurrentStatus.TrackingData.Longitude.Value,
                                    ABHeading_Rad.Value, sprayHeadingOffset.Value, E_SwathLineState.Ref), CurrentStatus.Swathing.CurrentFieldNumber);
                                }
                            }

                            // Painting starts at the current position with the averaged heading
                            // and the centerline shift, after any reference line has been added
                            // above.
                            SwathLine.StartPaint(CurrentStatus.TrackingData.Latitude.Value, CurrentStatus.TrackingData.Longitude.Value,
                                CurrentStatus.TrackingData.RecentHeadingAverage(_configManagerService.TrackingInput).Value, GetSwathCenterlineShift().Value);
                        }

                        // Set after the branch, so later applying updates take the totals path
                        // instead of repeating the start steps.
                        LastApplying = true;
                    }
                    else
                    {
                        CurrentStatus.TrackingData.DoubleSpray = false;

                        if (LastApplying)
                        {
                            // End of application: double-spray paint strips are cleared and the
                            // final totals are requested.
                            ClearPaintStripsForDoubleSpray();

                            functionsToRun.RunTotalAreaTimeCalculation = true;
                            functionsToRun.RunVolumeCalculation = true;

                            // In TLOpenClose the end mark is always set; in other modes only when
                            // the current field's swath state is Applying or AdjacentApplying.
                            switch (ApplicationFlowControlModel.FlowMode)
                            {
                                case E_FlowMode.TLOpenClose:
                                    SetApplyEndMarkMethod();
                                    break;
                                default:
                                    switch (CurrentStatus.Swathing.FieldSwathState[CurrentStatus.Swathing.CurrentFieldNumber])
                                    {
                                        case E_SwathState.AdjacentApplying:
                                        case E_SwathState.Applying:
                                            SetApplyEndMarkMethod();
                                            break;
                                    }
                                    break;
                            }

                            // The swath 0 line of the current field is the heading reference; if
                            // there is none, StopPaint is not called. The direction passed is
                            // OutToIn when TwoHeadingsInPhase returns true and InToOut otherwise.
                            SwathLine SL = CurrentStatus.Swathing.GetFieldLineAtSwathNumberWithLimit(0, GetActualSwathWidth().Value, CurrentStatus.Swathing.CurrentFieldNumber, int.MaxValue);
                            if (SL != null)
                            {
                                var JumpHeading = TwoHeadingsInPhase(SL.GetABHeadingRad(), CurrentStatus.TrackingData.RecentHeadingAverage(_configManagerService.TrackingInput).Value);
                                CurrentStatus.Swathing.GetFieldLineAtSwathNumberWithLimit(CurrentStatus.Swathing.FieldCurrentSwathNumber[CurrentStatus.Swathing.CurrentFieldNumber], GetActualSwathWidth().Value, 
                                    CurrentStatus.Swathing.CurrentFieldNumber, int.MaxValue).StopPaint(
                                    CurrentStatus.TrackingData.Latitude.Value, CurrentStatus.TrackingData.Longitude.Value, CurrentStatus.TrackingData.RecentHeadingAverage(_configManagerService.TrackingInput).Value,
                                    GetSwathCenterlineShift().Value, JumpHeading ? E_SwathDirection.OutToIn : E_SwathDirection.InToOut);
                            }
                        }

                        // Cleared so the end-of-application steps run only on the first
                        // non-applying update.
                        LastApplying = false;
                    }
                }
                catch (Exception ex)
                {
                    string msg = string.Format("{0} : Failed  : FinishTrackingUpdate [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                    _loggingService.SaveLogFile(msg, string.Format("{0} : Exception : {1}.", msg, ex.ToString()));
                }
            }
        }

        #endregion

        #region -------- Increment / Decrement --------

        /// <summary>
        /// Clears the increment flag and stores the increment calculation's result as the swathing
        /// request. It also asks the next tracking update to queue a GPS record. The plain
        /// assignment replaces any value already set, so a false result clears an earlier swathing
        /// request.
        /// </summary>
        private void IncrementStatusChanged(FunctionsToRun functionsToRun)
        {
            if (CurrentStatus.StatusChanges.FalconIncrement.StatusChanged)
            {
                try
                {
                    // Error text is stored on the logging service's LogMessage and ErrorMessage
                    // properties, and SaveLogFile() runs in the finally block on every pass where
                    // the flag was set, whether or not the catch ran.
                    try
                    {
                        CurrentStatus.StatusChanges.FalconIncrement.ClearStatusChanged();

                        functionsToRun.RunSwathingCalculations = FalconIncrementCalc();

                        AddGPSDataToQueue = true;
                    }
                    catch (Exception ex)
                    {
                        _loggingService.LogMessage = string.Format("{0} : Failed  : IncrementStatusChanged [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                        _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", _loggingService.LogMessage, ex.ToString());
                    }
                }
                finally
                {
                    _loggingService.SaveLogFile();
                }
            }
        }

        /// <summary>
        /// Same pattern as the increment handler, using the decrement flag and the decrement
        /// calculation.
        /// </summary>
        private void DecrementStatusChanged(FunctionsToRun functionsToRun)
        {
            if (CurrentStatus.StatusChanges.FalconDecrement.StatusChanged)
            {
                try
                {
                    try
                    {
                        CurrentStatus.StatusChanges.FalconDecrement.ClearStatusChanged();

                        functionsToRun.RunSwathingCalculations = FalconDecrementCalc();

                        AddGPSDataToQueue = true;
                    }
                    catch (Exception ex)
                    {
                        _loggingService.LogMessage = string.Format("{0} : Failed  : DecrementStatusChanged [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                        _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", _loggingService.LogMessage, ex.ToString());
                    }
                }
                finally
                {
                    _loggingService.SaveLogFile();
                }
            }
        }

        /// <summary>
        /// Has no calculation of its own: it clears the flag and requests swathing calculations,
        /// with the same nested try and finally logging as the increment handler. Unlike that
        /// handler, it does not request a GPS record.
        /// </summary>
        private void LogLoadedStatusChanged(FunctionsToRun functionsToRun)
        {
            if (CurrentStatus.StatusChanges.LogLoaded.StatusChanged)
            {
                try
                {
                    try
                    {
                        CurrentStatus.StatusChanges.LogLoaded.ClearStatusChanged();

                        functionsToRun.RunSwathingCalculations = true;
                    }
                    catch (Exception ex)
                    {
                        _loggingService.LogMessage = string.Format("{0} : Failed  : LogLoadedStatusChanged [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                        _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", _loggingService.LogMessage, ex.ToString());
                    }
                }
                finally
                {
                    _loggingService.SaveLogFile();
                }
            }
        }

        #endregion
    }
}
