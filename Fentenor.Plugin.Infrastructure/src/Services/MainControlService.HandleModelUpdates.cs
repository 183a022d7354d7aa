/*
 * Turns pending model-change flags into follow-up work. Each flag in CurrentStatus.ModelChanges is
 * read and cleared once. A set flag marks the views that depend on it in
 * CurrentStatus.ViewsNeedsUpdate, sets boolean requests on the functionsToRun argument, and in a
 * few cases acts at once by publishing Prism events, changing shared status or calling other
 * MainControlService members. HandleModelUpdates checks the flags as a fixed sequence of
 * independent blocks, so one call can handle several changes. Requests are only ever set to true,
 * so when two blocks ask for the same work the result is a single request. Each block logs its own
 * failure and saves the log file, and the blocks after it still run.
 */
using Prism.Events;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Units;
using System;
using System.Linq;

namespace Fentenor.Plugin.Infrastructure.Services;
public partial class MainControlService : IMainControlService
{
    /// <summary>
    /// Handles one pass over the model-change flags. Every flag is read and cleared in its if
    /// condition, outside the try. An exception thrown by a GetAndClearModelChanged call therefore
    /// reaches the caller and skips every later block. Nothing on functionsToRun is ever set to
    /// false here, so requests already set before the call are kept. The same flag can be raised
    /// again and handled on a later call, because each block depends only on what its own flag
    /// reported at the time it was read.
    /// </summary>
    private void HandleModelUpdates(MainControlService.FunctionsToRun functionsToRun)
    {
        // The || operators short-circuit. If AdvancedUnlocks reports a change, neither
        // AdvancedVisibility nor DisplayLanguage is read or cleared on this call. Their flags stay
        // set, so the next call enters this block again and repeats the same full refresh. The
        // code does not record which of the three flags fired, so all three changes get the same
        // response.
        if (CurrentStatus.ModelChanges.AdvancedUnlocks.GetAndClearModelChanged()
            || CurrentStatus.ModelChanges.AdvancedVisibility.GetAndClearModelChanged()
            || CurrentStatus.ModelChanges.DisplayLanguage.GetAndClearModelChanged())
        {
            // The flag that opened this block has already been cleared. If an assignment below
            // throws, the rest of the block is skipped and the change is not retried. Only the log
            // entry records that it happened.
            try
            {
                // Marks almost every settings view for refresh: setup, advanced, application,
                // data, devices, diagnostics, display, lightbar, mapping, pattern/swath and
                // calculator. The unit-system block further down keeps its own copy of this list.
                // That copy adds ManualSimulator and FlightDisplayTracking and leaves out
                // DevicesInput and DevicesOutput, so changing one list does not change the other.
                CurrentStatus.ViewsNeedsUpdate.MainSetup.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.QuickSettings.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.Advanced.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.AdvancedUnlocks.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.AdvancedVisibility.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.AdvancedSettings.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.Application.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationBoomDispersal.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationDryGateSingleProfileSettings.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlDryGate.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlDryMetered.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlLiquid.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlLiquidDual.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlFire.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlNone.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationGateDispersal.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationHopper.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationOffset.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.CurrentWind.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.Data.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DataCloud.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DataLogExport.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.Devices.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesAgLaser.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesAIMMS.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesMicronair.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesAircraftSetup.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesBoom.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesFalconAdvanced.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesLiquidAccessories.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesLiquidAdvanced.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesLiquidController.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesElectricGateSetup.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesInitialGateSetup.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesInput.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesOutput.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.Diagnostics.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DiagnosticsADSB.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DiagnosticsCloud.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DiagnosticsCommunications.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DiagnosticsCPU.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DiagnosticsDisplay.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DiagnosticsFlowController.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DiagnosticsGPS.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DiagnosticsVersions.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DiagnosticsLightbar.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.Display.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DisplayHotkeys.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DisplayLanguage.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DisplayScreenControl.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DisplayScreenDisplays.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DisplayUnitSystem.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.Jobs.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.Lightbar.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.LightbarSetup.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.LightbarDisplays.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.Mapping.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.MappingADSBControl.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.MappingPinsSetup.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.MappingObstacles.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.MappingMapSetup.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.MappingGuidanceModeSetup.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.PatternSwath.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.PatternSwathPattern.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.PatternSwathSwath.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.Calculator.SetViewNeedsUpdate();
                // Because the condition does not tell the three flags apart, the language-change
                // request is set even when only unlocks or visibility changed. The COM port error
                // check and the boom simulation refresh are set every time as well.
                functionsToRun.RunDevicesComPortsErrorCheck = true;
                functionsToRun.RunDevicesBoomChangeForSimulationInDevicesBoomView = true;
                functionsToRun.RunDisplayLanguageChange = true;
            }
            catch (Exception ex)
            {
                // The timestamp is local time, built by adding CurrentStatus.UTCOffset to the
                // current UTC time. For example, 19:00 UTC with an offset of minus five hours is
                // logged as 14:00. CODE_FILE names the source in brackets so entries from this
                // file can be found. string.Format uses the current culture to turn the timestamp
                // into text.
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.AdvancedUnlocks || Visibility [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                // ErrorMessage is built by reading LogMessage back, so LogMessage has to be
                // assigned first or the error line would carry an older message. ex.ToString()
                // adds the exception type, its message and the stack trace.
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                // Runs whether or not the try failed. Any block that is entered saves the log
                // file, even one that only set view flags. A call in which no flag is set saves
                // nothing.
                _loggingService.SaveLogFile();
            }
        }

        // An advanced-settings change refreshes the advanced settings, screen control and lightbar
        // setup views. It asks for a lightbar reset, where most other blocks only ask for a
        // lightbar settings update.
        if (CurrentStatus.ModelChanges.AdvancedSettings.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.AdvancedSettings.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DisplayScreenControl.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.LightbarSetup.SetViewNeedsUpdate();
                functionsToRun.RunResetLightbarSettings = true;
                // Publishes the payload-less ScreenControlUpdateEvent through the Prism event
                // aggregator straight away, while the views are only flagged. The view flags above
                // are already set when subscribers are notified. The screen-control change further
                // down publishes the same event, so subscribers cannot tell which of the two
                // changes caused it.
                this._eventAggregator.GetEvent<ScreenControlUpdateEvent>().Publish();
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.AdvancedSettings [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // Refreshes only the boom dispersal view. No function requests are set and nothing else is
        // changed.
        if (CurrentStatus.ModelChanges.ApplicationBoomDispersal.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.ApplicationBoomDispersal.SetViewNeedsUpdate();
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.ApplicationBoomDispersal [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // A dry gate single-profile change affects the variable-rate profile, the lightbar dry
        // gate values, the swath width and several application views.
        if (CurrentStatus.ModelChanges.ApplicationDryGateSingleProfile.GetAndClearModelChanged())
        {
            try
            {
                // Runs first and at once, not as a request. If VariableRateProfileSelectionChange
                // throws, none of the lightbar requests, the acknowledgement reset or the view
                // flags after it take effect for this change.
                VariableRateProfileSelectionChange();
                // Sets the same four lightbar requests as the broader flow-control blocks: dry
                // gate base speed, every speed, swath width and target dry gate application rate.
                functionsToRun.RunUpdateLightbarDryGateBaseSpeed = true;
                functionsToRun.RunUpdateLightbarDryGateEverySpeed = true;
                functionsToRun.RunUpdateLightbarSwathWidth = true;
                functionsToRun.RunUpdateLightbarTargetDryGateApplicationRate = true;
                // Setting SetGPSSpeedsMaxGateLevelsAckd back to false marks the GPS speed and max
                // gate level settings as not acknowledged after the profile change. The dry gate
                // flow-control block below clears the same field.
                CurrentStatus.TLElectricGateStatus.SetGPSSpeedsMaxGateLevelsAckd = false;
                // Both the single-profile and the variable-rate profile settings views are
                // refreshed. The tracking display, swath, gate dispersal and quick settings views
                // are refreshed too, because they show values that come from the profile.
                CurrentStatus.ViewsNeedsUpdate.ApplicationDryGateSingleProfileSettings.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationDryGateVariableRateProfileSettings.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlDryGate.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.FlightDisplayTracking.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.PatternSwathSwath.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationGateDispersal.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.QuickSettings.SetViewNeedsUpdate();
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.ApplicationDryGateSingleProfile [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // A general flow-control change sets the widest group of lightbar requests in this method.
        // It covers area, time, volume and weight for the daily, pattern, job and total figures,
        // swath and load area, and the dry gate speeds. It also refreshes the application,
        // devices, swath, tracking, hopper and offset views.
        if (CurrentStatus.ModelChanges.ApplicationFlowControl.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.Application.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.Devices.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.PatternSwathSwath.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.FlightDisplayTracking.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationHopper.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationOffset.SetViewNeedsUpdate();
                functionsToRun.RunUpdateLightbarDryGateBaseSpeed = true;
                functionsToRun.RunUpdateLightbarDryGateEverySpeed = true;
                functionsToRun.RunUpdateLightbarSwathWidth = true;
                functionsToRun.RunUpdateLightbarTargetDryGateApplicationRate = true;
                functionsToRun.RunUpdateLightbarDailyArea = true;
                functionsToRun.RunUpdateLightbarPatternArea = true;
                functionsToRun.RunUpdateLightbarJobArea = true;
                functionsToRun.RunUpdateLightbarLoadArea = true;
                functionsToRun.RunUpdateLightbarTotalArea = true;
                functionsToRun.RunUpdateLightbarDailyTime = true;
                functionsToRun.RunUpdateLightbarPatternTime = true;
                functionsToRun.RunUpdateLightbarTotalTime = true;
                functionsToRun.RunUpdateLightbarJobTime = true;
                // Requests are set for all three product kinds (liquid volume, dry gate weight and
                // dry metered weight) at every scope. Nothing here checks which flow mode is
                // active.
                functionsToRun.RunUpdateLightbarDailyVolumeLiquid = true;
                functionsToRun.RunUpdateLightbarDailyWeightDryGate = true;
                functionsToRun.RunUpdateLightbarDailyWeightDryMetered = true;
                functionsToRun.RunUpdateLightbarSwathVolumeLiquid = true;
                functionsToRun.RunUpdateLightbarSwathWeightDryGate = true;
                functionsToRun.RunUpdateLightbarSwathWeightDryMetered = true;
                functionsToRun.RunUpdateLightbarTotalVolumeLiquid = true;
                functionsToRun.RunUpdateLightbarTotalWeightDryGate = true;
                functionsToRun.RunUpdateLightbarTotalWeightDryMetered = true;
                functionsToRun.RunUpdateLightbarPatternVolumeLiquid = true;
                functionsToRun.RunUpdateLightbarPatternWeightDryGate = true;
                functionsToRun.RunUpdateLightbarPatternWeightDryMetered = true;
                functionsToRun.RunUpdateLightbarJobVolumeLiquid = true;
                functionsToRun.RunUpdateLightbarJobWeightDryGate = true;
                functionsToRun.RunUpdateLightbarJobWeightDryMetered = true;
                // Also asks for the Meterate RPM calculator, the dry metered active state on the
                // lightbar and the external CAN connection to be refreshed. The misspelled request
                // name RunUpdateExternaCANConnection is the member the code uses, so it has to be
                // written this way.
                functionsToRun.RunUpdateMeterateRPMCalculator = true;
                functionsToRun.RunUpdateLightbarDryMeteredActiveState = true;
                functionsToRun.RunUpdateExternaCANConnection = true;
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.ApplicationFlowControl [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // A dry gate flow-control change refreshes every view that shows gate settings. It also
        // asks for a flow-control update and a full lightbar settings update, on top of the four
        // dry gate lightbar values.
        if (CurrentStatus.ModelChanges.ApplicationFlowControlDryGate.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.Application.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlDryGate.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationDryGateSingleProfileSettings.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.Devices.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.FlightDisplayTracking.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.PatternSwathSwath.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.QuickSettings.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationGateDispersal.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesFalconAdvanced.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.AdvancedSettings.SetViewNeedsUpdate();
                // As in the single-profile block, the GPS speed and max gate level acknowledgement
                // is reset to false, so the changed gate settings count as not yet acknowledged.
                CurrentStatus.TLElectricGateStatus.SetGPSSpeedsMaxGateLevelsAckd = false;
                functionsToRun.RunUpdateFlowControl = true;
                functionsToRun.RunUpdateLightbarDryGateBaseSpeed = true;
                functionsToRun.RunUpdateLightbarDryGateEverySpeed = true;
                functionsToRun.RunUpdateLightbarSwathWidth = true;
                functionsToRun.RunUpdateLightbarTargetDryGateApplicationRate = true;
                functionsToRun.RunUpdateLightbarSettings = true;
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.ApplicationFlowControlDryGate [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // A change to the dry gate COM port only sets the external CAN connection request. No view
        // is refreshed.
        if (CurrentStatus.ModelChanges.ApplicationFlowControlDryGateCOMPortChange.GetAndClearModelChanged())
        {
            try
            {
                functionsToRun.RunUpdateExternaCANConnection = true;
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.ApplicationFlowControlDryGateCOMPortChange [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // A dry metered change refreshes the application, dry metered and devices views. It asks
        // for the Meterate RPM calculator, a lightbar settings update and each dry metered
        // lightbar value: base speed, every speed, target rotor, target tach, motor voltage and
        // active state.
        if (CurrentStatus.ModelChanges.ApplicationFlowControlDryMetered.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.Application.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlDryMetered.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.Devices.SetViewNeedsUpdate();
                functionsToRun.RunUpdateMeterateRPMCalculator = true;
                functionsToRun.RunUpdateLightbarSettings = true;
                functionsToRun.RunUpdateLightbarDryMeteredBaseSpeed = true;
                functionsToRun.RunUpdateLightbarDryMeteredEverySpeed = true;
                functionsToRun.RunUpdateLightbarDryMeteredTargetRotor = true;
                functionsToRun.RunUpdateLightbarDryMeteredTargetTach = true;
                functionsToRun.RunUpdateLightbarDryMeteredMotorVoltage = true;
                functionsToRun.RunUpdateLightbarDryMeteredActiveState = true;
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.ApplicationFlowControlDryMetered [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // A dual liquid change only refreshes views. Unlike the single liquid block, it sets no
        // flow-control, lightbar or CAN requests.
        if (CurrentStatus.ModelChanges.ApplicationFlowControlLiquidDual.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.Application.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlLiquidDual.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.Devices.SetViewNeedsUpdate();
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.ApplicationFlowControlLiquidDual [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // A liquid flow-control change refreshes the application, quick settings, tracking, offset
        // and liquid device views. It asks for a flow-control update, the lightbar swath width,
        // the external CAN connection and the lightbar settings.
        if (CurrentStatus.ModelChanges.ApplicationFlowControlLiquid.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.Application.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.QuickSettings.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlLiquid.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.Devices.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.FlightDisplayTracking.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesLiquidAdvanced.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesLiquidAccessories.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesLiquidController.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationOffset.SetViewNeedsUpdate();
                functionsToRun.RunUpdateFlowControl = true;
                functionsToRun.RunUpdateLightbarSwathWidth = true;
                functionsToRun.RunUpdateExternaCANConnection = true;
                functionsToRun.RunUpdateLightbarSettings = true;
                // Sets the CAN action that sends the primary target application rate directly on
                // the shared CurrentStatus.DoActions. Unlike the requests above, it does not go
                // through functionsToRun. No other block in this method sets this action.
                CurrentStatus.DoActions.CAN_GeneralSendPrimaryTargetApplicationRate.SetActionNeeded();
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.ApplicationFlowControlLiquid [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // A fire flow-control change sets the same four requests as the liquid block. It does not
        // set the CAN target-rate action, and it leaves out the liquid device and offset views.
        if (CurrentStatus.ModelChanges.ApplicationFlowControlFire.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.Application.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.QuickSettings.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlFire.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.Devices.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.FlightDisplayTracking.SetViewNeedsUpdate();
                functionsToRun.RunUpdateFlowControl = true;
                functionsToRun.RunUpdateLightbarSwathWidth = true;
                functionsToRun.RunUpdateExternaCANConnection = true;
                functionsToRun.RunUpdateLightbarSettings = true;
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.ApplicationFlowControlFire [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // An offset change refreshes the offset view and the four flow-control views that show
        // offset values, plus the current wind view. No function requests are set.
        if (CurrentStatus.ModelChanges.ApplicationOffset.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.ApplicationOffset.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlLiquid.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlLiquidDual.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlDryGate.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlDryMetered.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.CurrentWind.SetViewNeedsUpdate();
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.ApplicationOffset [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // Switching to no flow control only refreshes the application, no-flow-control and devices
        // views.
        if (CurrentStatus.ModelChanges.ApplicationFlowControlNone.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.Application.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlNone.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.Devices.SetViewNeedsUpdate();
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.ApplicationFlowControlNone [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // A gate dispersal change refreshes the gate dispersal, swath and dry gate views and asks
        // for UpdateTargetRate. That request name has no Run prefix, unlike the others.
        if (CurrentStatus.ModelChanges.ApplicationGateDispersal.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.ApplicationGateDispersal.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.PatternSwathSwath.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlDryGate.SetViewNeedsUpdate();
                functionsToRun.UpdateTargetRate = true;
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.ApplicationGateDispersal [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // A metered dispersal change sets the same UpdateTargetRate request as gate dispersal. If
        // both change in one call, that is still only one request.
        if (CurrentStatus.ModelChanges.ApplicationMeteredDispersal.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.ApplicationMeteredDispersal.SetViewNeedsUpdate();
                functionsToRun.UpdateTargetRate = true;
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.ApplicationMeteredDispersal [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // Besides refreshing the hopper view, a hopper change sets the CurrentHopperLoad status
        // change. Code that handles status changes therefore treats the hopper load as changed as
        // well.
        if (CurrentStatus.ModelChanges.ApplicationHopper.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.StatusChanges.CurrentHopperLoad.SetStatusChange();
                CurrentStatus.ViewsNeedsUpdate.ApplicationHopper.SetViewNeedsUpdate();
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.ApplicationHopper [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // A data export change only refreshes the log export view.
        if (CurrentStatus.ModelChanges.DataExport.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.DataLogExport.SetViewNeedsUpdate();
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.DataExport [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // A liquid advanced device change refreshes its own view and asks for the legacy IF
        // parameters to be updated.
        if (CurrentStatus.ModelChanges.DevicesLiquidAdvanced.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.DevicesLiquidAdvanced.SetViewNeedsUpdate();
                functionsToRun.RunUpdateLegacyIFParameters = true;
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.DevicesLiquidAdvanced [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // A liquid accessories change refreshes its own view and asks for a flow-control update.
        if (CurrentStatus.ModelChanges.DevicesLiquidAccessories.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.DevicesLiquidAccessories.SetViewNeedsUpdate();
                functionsToRun.RunUpdateFlowControl = true;
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.DevicesLiquidAccessories [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // A liquid controller change refreshes the controller view and the calculator view. It
        // asks for the legacy IF parameters, the Falcon flow parameters and a flow-control update.
        // The pattern swath block sets this same group of requests.
        if (CurrentStatus.ModelChanges.DevicesLiquidController.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.DevicesLiquidController.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.Calculator.SetViewNeedsUpdate();
                functionsToRun.RunUpdateLegacyIFParameters = true;
                functionsToRun.RunUpdateFalconFlowParameters = true;
                functionsToRun.RunUpdateFlowControl = true;
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.DevicesLiquidController [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // A boom change refreshes the boom, boom dispersal and output views. It asks for the boom
        // simulation refresh, the boom valve status calculation, the test output, the lightbar
        // settings and the swath boom valve length error calculation.
        if (CurrentStatus.ModelChanges.DevicesBoom.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.DevicesBoom.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationBoomDispersal.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesOutput.SetViewNeedsUpdate();
                functionsToRun.RunDevicesBoomChangeForSimulationInDevicesBoomView = true;
                functionsToRun.RunBoomValveStatusChangeCalculation = true;
                functionsToRun.RunSetOutputTestOutput = true;
                functionsToRun.RunUpdateLightbarSettings = true;
                // Sets the CAN relay output action directly on the shared DoActions with an
                // argument of true. The outputs change below does the same. The liquid block's CAN
                // action is set with no argument.
                CurrentStatus.DoActions.CAN_RelayOutput.SetActionNeeded(true);
                functionsToRun.RunSwathBoomValveLengthErrorCalculation = true;
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.DevicesBoom [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // An AgLaser device change refreshes its view and asks for a lightbar settings update.
        if (CurrentStatus.ModelChanges.DevicesAgLaser.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.DevicesAgLaser.SetViewNeedsUpdate();
                functionsToRun.RunUpdateLightbarSettings = true;
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.DevicesAgLaser [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // An AIMMS change only refreshes its own view.
        if (CurrentStatus.ModelChanges.DevicesAIMMS.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.DevicesAIMMS.SetViewNeedsUpdate();
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.DevicesAIMMS [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // A Micronair change only refreshes its own view.
        if (CurrentStatus.ModelChanges.DevicesMicronair.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.DevicesMicronair.SetViewNeedsUpdate();
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.DevicesMicronair [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // A COM port assignment change refreshes every view that shows a port-based device. It
        // then asks for the port error check and for the ports to be set up again.
        if (CurrentStatus.ModelChanges.DevicesCOMPort.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.DevicesAgLaser.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesAIMMS.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesFalconAdvanced.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesMeterateSetup.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlDryMetered.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesMicronair.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                // The Meterate COM profile on the CAN message service is disabled immediately.
                // Port setup is only requested through functionsToRun, so the disable always
                // happens before that setup runs. If Disable throws, the two port requests after
                // it are not set.
                this._canMessageService.MeterateCOMProfile.Disable();
                functionsToRun.RunDevicesComPortsErrorCheck = true;
                functionsToRun.RunSetupComPorts = true;
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.DevicesCOMPort [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // An aircraft setup change asks for a logging update and refreshes the aircraft setup and
        // hopper views.
        if (CurrentStatus.ModelChanges.DevicesAircraftSetup.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.DevicesAircraftSetup.SetViewNeedsUpdate();
                functionsToRun.RunLoggingUpdate = true;
                CurrentStatus.ViewsNeedsUpdate.DevicesAircraftSetup.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationHopper.SetViewNeedsUpdate();
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.DevicesAircraftSetup [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        if (CurrentStatus.ModelChanges.DevicesLastIF2_3Settings.GetAndClearModelChanged())
        {
            try
            {
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.DevicesLastIF2_3Settings [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // A Falcon advanced change sets the same port error check and port setup requests as a COM
        // port change, but does not disable the Meterate profile. It also refreshes the liquid
        // accessories, input and CPU diagnostics views.
        if (CurrentStatus.ModelChanges.DevicesFalconAdvanced.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.DevicesFalconAdvanced.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesLiquidAccessories.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesInput.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DiagnosticsCPU.SetViewNeedsUpdate();
                functionsToRun.RunDevicesComPortsErrorCheck = true;
                functionsToRun.RunSetupComPorts = true;
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.DevicesFalconAdvanced [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // An initial gate setup change refreshes its view and asks for a flow-control update.
        if (CurrentStatus.ModelChanges.DevicesInitialGateSetup.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.DevicesInitialGateSetup.SetViewNeedsUpdate();
                functionsToRun.RunUpdateFlowControl = true;
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.DevicesInitialGateSetup [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // An electric gate setup change also refreshes the advanced settings view, then asks for a
        // flow-control update.
        if (CurrentStatus.ModelChanges.DevicesElectricGateSetup.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.DevicesElectricGateSetup.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.AdvancedSettings.SetViewNeedsUpdate();
                functionsToRun.RunUpdateFlowControl = true;
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.DevicesElectricGateSetup [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // A Meterate setup change refreshes the Meterate, dry metered and advanced settings views.
        // It asks for a flow-control update, the RPM calculator and the Meterate calibration error
        // calculation.
        if (CurrentStatus.ModelChanges.DevicesMeterateSetup.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.DevicesMeterateSetup.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlDryMetered.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.AdvancedSettings.SetViewNeedsUpdate();
                functionsToRun.RunUpdateFlowControl = true;
                functionsToRun.RunUpdateMeterateRPMCalculator = true;
                functionsToRun.RunMeterateCalibrationErrorCalculation = true;
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.DevicesMeterateSetup [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // The model flag is DevicesSpreader, but the view it refreshes is DevicesSpreaderSetup.
        // The two names differ, so searching for one will not find the other.
        if (CurrentStatus.ModelChanges.DevicesSpreader.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.DevicesSpreaderSetup.SetViewNeedsUpdate();
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.DevicesSpreader [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // An input device change only refreshes the input view.
        if (CurrentStatus.ModelChanges.DevicesInput.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.DevicesInput.SetViewNeedsUpdate();
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.DevicesInput [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // An output change refreshes the output view, sets the CAN relay output action with true,
        // and asks for the test output to be set.
        if (CurrentStatus.ModelChanges.DevicesOutput.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.DevicesOutput.SetViewNeedsUpdate();
                CurrentStatus.DoActions.CAN_RelayOutput.SetActionNeeded(true);
                functionsToRun.RunSetOutputTestOutput = true;
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.DevicesOutput [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // A hotkey change refreshes the hotkeys view and the tracking display.
        if (CurrentStatus.ModelChanges.DisplayHotKeys.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.DisplayHotkeys.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.FlightDisplayTracking.SetViewNeedsUpdate();
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.DisplayHotKeys [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // A screen displays change refreshes its own view and the tracking display.
        if (CurrentStatus.ModelChanges.DisplayScreenDisplays.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.DisplayScreenDisplays.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.FlightDisplayTracking.SetViewNeedsUpdate();
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.DisplayScreenDisplays [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // A change to the general mapping pins refreshes the pins, map setup, guidance mode and
        // tracking display views.
        if (CurrentStatus.ModelChanges.MappingGeneralPins.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.MappingPinsSetup.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.MappingMapSetup.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.MappingGuidanceModeSetup.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.FlightDisplayTracking.SetViewNeedsUpdate();
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.MappingGeneralPins [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // An obstacle change refreshes the obstacle and tracking views. It sets RedoObstacleCheck
        // on the shared status and ReloadObstaclesRequired on this service. These are state flags,
        // not functionsToRun requests.
        if (CurrentStatus.ModelChanges.MappingObstacles.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.MappingObstacles.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.FlightDisplayTracking.SetViewNeedsUpdate();
                CurrentStatus.RedoObstacleCheck = true;
                this.ReloadObstaclesRequired = true;
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.MappingObstacles [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // A screen control change refreshes the screen control, tracking and ADS-B flight display
        // views. It publishes the same ScreenControlUpdateEvent as the advanced-settings change.
        if (CurrentStatus.ModelChanges.DisplayScreenControl.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.DisplayScreenControl.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.FlightDisplayTracking.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.FlightDisplayADSB.SetViewNeedsUpdate();
                this._eventAggregator.GetEvent<ScreenControlUpdateEvent>().Publish();
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.DisplayScreenControl [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // A change to the retention items refreshes the liquid, dry gate, fire, hopper and
        // tracking views. It asks the lightbar to update its daily and total load counts.
        if (CurrentStatus.ModelChanges.RetentionItems.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlLiquid.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlDryGate.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlFire.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationHopper.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.FlightDisplayTracking.SetViewNeedsUpdate();
                functionsToRun.RunUpdateLightbarDailyLoads = true;
                functionsToRun.RunUpdateLightbarTotalLoads = true;
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.RetentionItems [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // A unit-system change refreshes the largest list of views in this method, because almost
        // every view shows measured values. It then switches the unit system that SLDouble uses
        // and resets the lightbar settings.
        if (CurrentStatus.ModelChanges.DisplayUnitSystem.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.MainSetup.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.QuickSettings.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.FlightDisplayTracking.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ManualSimulator.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.Advanced.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.AdvancedUnlocks.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.AdvancedVisibility.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.AdvancedSettings.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.Application.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationBoomDispersal.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationDryGateSingleProfileSettings.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlDryGate.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlDryMetered.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlFire.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlLiquid.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlLiquidDual.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlNone.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationGateDispersal.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationHopper.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationOffset.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.CurrentWind.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.Data.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DataLogExport.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DataCloud.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.Devices.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesAgLaser.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesAIMMS.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesMicronair.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesAircraftSetup.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesBoom.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesFalconAdvanced.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesLiquidAccessories.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesLiquidAdvanced.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesLiquidController.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesElectricGateSetup.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DevicesInitialGateSetup.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.Diagnostics.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DiagnosticsADSB.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DiagnosticsCloud.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DiagnosticsCommunications.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DiagnosticsCPU.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DiagnosticsDisplay.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DiagnosticsFlowController.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DiagnosticsGPS.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DiagnosticsLightbar.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DiagnosticsVersions.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.Display.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DisplayHotkeys.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DisplayLanguage.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DisplayScreenControl.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DisplayScreenDisplays.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DisplayUnitSystem.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.Jobs.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.Lightbar.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.LightbarSetup.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.LightbarDisplays.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.Mapping.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.MappingADSBControl.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.MappingPinsSetup.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.MappingObstacles.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.MappingMapSetup.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.MappingGuidanceModeSetup.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.PatternSwath.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.PatternSwathPattern.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.PatternSwathSwath.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.Calculator.SetViewNeedsUpdate();
                // SLDouble.UnitSystem is assigned through the type, not through an instance, so
                // the new unit system applies to every SLDouble user at once. It is set after the
                // views are flagged and before the lightbar reset and Meterate RPM requests. If it
                // throws, those two requests are not set.
                SLDouble.UnitSystem = this.DisplayUnitSystemModel;
                functionsToRun.RunResetLightbarSettings = true;
                functionsToRun.RunUpdateMeterateRPMCalculator = true;
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.DisplayUnitSystem [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // A lightbar displays change refreshes the displays view. It asks for the swathing
        // calculations and a lightbar settings update.
        if (CurrentStatus.ModelChanges.LightbarDisplays.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.LightbarDisplays.SetViewNeedsUpdate();
                functionsToRun.RunSwathingCalculations = true;
                functionsToRun.RunUpdateLightbarSettings = true;
                // The time update is requested only if a display exists and the active one shows
                // time text. Because && short-circuits, ActiveDisplay is never called when
                // HasDisplay is false. If there is no display, or the active display has no time
                // field, RunUpdateTime is left as it was.
                if (this.LightbarDisplaysModel.HasDisplay() && this.LightbarDisplaysModel.ActiveDisplay().TextDisplayContains(E_LightbarTextDisplay.Time))
                    functionsToRun.RunUpdateTime = true;
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.LightbarDisplays [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // A plain lightbar setup change only asks for a settings update. The with-reset variant
        // below also asks for a reset.
        if (CurrentStatus.ModelChanges.LightbarSetup.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.LightbarSetup.SetViewNeedsUpdate();
                functionsToRun.RunUpdateLightbarSettings = true;
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.LightbarSetup [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // Refreshes the same view as the plain lightbar setup change. It adds
        // RunResetLightbarSettings, the request that the advanced-settings and unit-system changes
        // also set.
        if (CurrentStatus.ModelChanges.LightbarSetupWithReset.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.LightbarSetup.SetViewNeedsUpdate();
                functionsToRun.RunUpdateLightbarSettings = true;
                functionsToRun.RunResetLightbarSettings = true;
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.LightbarSetupWithReset [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // A new job assignment refreshes the tracking display, restarts swathing and marks the
        // swathing state to be saved. It may also update the liquid target rate from the job's
        // prescription data.
        if (CurrentStatus.ModelChanges.JobsAssignmentData.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.FlightDisplayTracking.SetViewNeedsUpdate();
                // These requests and the SaveSwathing action are set before any of the job data is
                // read. They therefore stay set even if reading the task list below throws.
                functionsToRun.RunInitializeSwathing = true;
                CurrentStatus.DoActions.SaveSwathing.SetActionNeeded();
                // Polygon calculations are requested only when at least one current polygon
                // exists. With an empty list, RunPolygonCalculations is left as it was.
                if (CurrentStatus.Polygons.CurrentPolygons.Count > 0)
                    functionsToRun.RunPolygonCalculations = true;
                // Only the first task and its first application are looked at. If either list is
                // empty, First() throws InvalidOperationException, which the catch below logs. The
                // rest of this block is then skipped. The nested checks run only when PMap is true
                // and the job's PMapFlowMode equals the current flow mode.
                if (JobsAssignmentData.TaskList.First().ApplicationList.First().PMHData.PMap)
                {
                    if (JobsAssignmentData.TaskList.First().ApplicationList.First().PMHData.PMapFlowMode == ApplicationFlowControlModel.FlowMode)
                    {
                        // The liquid branch needs all three of these: the job's flow mode is
                        // Liquid, the current liquid target rate is zero or higher, and
                        // SetTargetFromPMapBase is on. For example, with a current target of 10.0
                        // and the setting on, the target is replaced. With the setting off,
                        // control moves on to the MeteredGate test, which fails for a liquid job,
                        // so nothing changes.
                        if (JobsAssignmentData.TaskList.First().ApplicationList.First().PMHData.PMapFlowMode == E_FlowMode.Liquid && ApplicationFlowControlLiquidModel.TargetApplicationRateLiquid.Value >= 0.0 && DevicesLiquidAdvancedModel.SetTargetFromPMapBase)
                        {
                            // The new target is the job's OffPolyLiquidRateMetric value, assigned
                            // as it is with no conversion here.
                            ApplicationFlowControlLiquidModel.TargetApplicationRateLiquid.Value = JobsAssignmentData.TaskList.First().ApplicationList.First().PMHData.OffPolyLiquidRateMetric;
                            // Passes the liquid model that was just modified to
                            // ApplicationFlowControlLiquidChange with true, so the liquid change
                            // handling runs for the new target right away. The quick settings and
                            // liquid flow-control views are flagged afterwards.
                            this.ApplicationFlowControlLiquidChange(this.ApplicationFlowControlLiquidModel, true);
                            CurrentStatus.ViewsNeedsUpdate.QuickSettings.SetViewNeedsUpdate();
                            CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlLiquid.SetViewNeedsUpdate();
                        }
                        else if (JobsAssignmentData.TaskList.First().ApplicationList.First().PMHData.PMapFlowMode == E_FlowMode.MeteredGate)
                        {
                            // A MeteredGate job only refreshes the dry gate view. No rate is
                            // copied from the job data.
                            CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlDryGate.SetViewNeedsUpdate();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.JobsAssignmentData [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // An ADS-B control change refreshes the ADS-B control and obstacle views. It asks for the
        // ADS-B and obstacle warning calculation and a lightbar settings update.
        if (CurrentStatus.ModelChanges.MappingADSBControl.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.MappingADSBControl.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.MappingObstacles.SetViewNeedsUpdate();
                functionsToRun.RunADSB_and_ObstacleWarningCalculation = true;
                functionsToRun.RunUpdateLightbarSettings = true;
                // ADSBMessageTypeFilteringAckd on the FTDI status is reset to false, so the ADS-B
                // message type filtering counts as not acknowledged after the change.
                CurrentStatus.FTDIStatus.ADSBMessageTypeFilteringAckd = false;
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.MappingADSBControl [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // A GPS/IMU setup change refreshes the GPS setup view and asks for the IMU data check.
        if (CurrentStatus.ModelChanges.GPSIMUSetup.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                functionsToRun.RunCheckIMUData = true;
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.GPSIMUSetup [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // A jobs setup change refreshes the log selection, polygon pattern and pattern views. No
        // function requests are set.
        if (CurrentStatus.ModelChanges.JobsSetup.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.JobsLogsSelection.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.JobsPolygonPattern.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.PatternSwathPattern.SetViewNeedsUpdate();
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.JobsSetup [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // A map setup change can also switch the tracking input. _lastFalconTrackingInput holds
        // the last input acted on. A branch runs only when TrackingInput has just become
        // SimulationTimer, GPS or GPSSimulationFile. If the input is unchanged, or is any other
        // value, no branch runs and _lastFalconTrackingInput stays the same.
        if (CurrentStatus.ModelChanges.MappingMapSetup.GetAndClearModelChanged())
        {
            try
            {
                // For example, if the last input was GPS and TrackingInput is now SimulationTimer,
                // log replay is stopped, the simulation timer is started, the last input is
                // recorded and the simulator panel is shown. A second map setup change with the
                // same input skips all three branches.
                if (this._lastFalconTrackingInput != E_TrackingInputSelection.SimulationTimer && this._configManagerService.TrackingInput == E_TrackingInputSelection.SimulationTimer)
                {
                    this.LogReplayTimer(false, null);
                    this.SimulationTimerStartStop(true);
                    this._lastFalconTrackingInput = E_TrackingInputSelection.SimulationTimer;
                    this._configManagerService.SimulatorPanelVisible = true;
                }
                else if (this._lastFalconTrackingInput != E_TrackingInputSelection.GPS && this._configManagerService.TrackingInput == E_TrackingInputSelection.GPS)
                {
                    // Switching to GPS stops log replay and the simulation timer and hides the
                    // simulator panel. The value stored in _lastFalconTrackingInput is the one
                    // just tested, GPS.
                    this.LogReplayTimer(false, null);
                    this.SimulationTimerStartStop(false);
                    this._lastFalconTrackingInput = this._configManagerService.TrackingInput;
                    this._configManagerService.SimulatorPanelVisible = false;
                }
                else if (this._lastFalconTrackingInput != E_TrackingInputSelection.GPSSimulationFile && this._configManagerService.TrackingInput == E_TrackingInputSelection.GPSSimulationFile)
                {
                    // Switching to a GPS simulation file stops only the simulation timer and hides
                    // the panel. It does not call LogReplayTimer.
                    this.SimulationTimerStartStop(false);
                    this._lastFalconTrackingInput = this._configManagerService.TrackingInput;
                    this._configManagerService.SimulatorPanelVisible = false;
                    // ImportLogDataEvent is published after the new input has been recorded. Any
                    // later map setup change therefore does not publish it again unless the input
                    // first moves away and back.
                    this._eventAggregator.GetEvent<ImportLogDataEvent>().Publish();
                }
                // Runs on every map setup change, whether or not a branch ran. The forward
                // prediction basis on TrackingData is copied from the smoothing factor.
                TrackingData.ForwardPredictionBasis = this.MappingSetupModel.SmoothingFactor.Value;
                CurrentStatus.ViewsNeedsUpdate.MappingMapSetup.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.MappingGuidanceModeSetup.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.FlightDisplayTracking.SetViewNeedsUpdate();
                // Setting SwathLinesUpdated and SelectedSwathLineUpdated on the shared swathing
                // state marks the swath lines and the selected line as updated after the map setup
                // change.
                CurrentStatus.Swathing.SwathLinesUpdated = true;
                CurrentStatus.SwathingResults.SelectedSwathLineUpdated = true;
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.MappingMapSetup [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // A pattern change refreshes the pattern, swath, screen displays, tracking and quick
        // settings views. It copies the new pattern into the live swathing state only under the
        // condition below.
        if (CurrentStatus.ModelChanges.PatternSwathPattern.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.PatternSwathPattern.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.PatternSwathSwath.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DisplayScreenDisplays.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.FlightDisplayTracking.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.QuickSettings.SetViewNeedsUpdate();
                // The pattern is copied only when the current field's swath state is Complete. In
                // any other state the model change refreshes the views, but CurrentPattern, the
                // direction and the repeat values in CurrentStatus.Swathing stay as they were.
                if (CurrentStatus.Swathing.FieldSwathState[CurrentStatus.Swathing.CurrentFieldNumber] == E_SwathState.Complete)
                {
                    // The pattern type and the start-back-to-back value are stored once for the
                    // swathing state. The direction is stored per field, indexed by
                    // CurrentFieldNumber. The repeat value is looked up for the pattern type just
                    // copied.
                    CurrentStatus.Swathing.CurrentPattern = this.PatternSwathPatternModel.PatternType;
                    CurrentStatus.Swathing.FieldCurrentPatternDirection[CurrentStatus.Swathing.CurrentFieldNumber] = this.PatternSwathPatternModel.PatternDirection;
                    CurrentStatus.Swathing.CurrentPatternStartBackToBack = this.PatternSwathPatternModel.GetPatternStartBackToBack();
                    CurrentStatus.Swathing.CurrentPatternRepeat = this.PatternSwathPatternModel.GetPatternRepeat(this.PatternSwathPatternModel.PatternType);
                }
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.PatternSwathPattern [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // A swath change refreshes the views that show swath-derived values. It asks for the boom
        // valve calculations, a flow-control update, the lightbar swath width, the Meterate RPM
        // calculator, and the legacy IF and Falcon flow parameters.
        if (CurrentStatus.ModelChanges.PatternSwathSwath.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.PatternSwathSwath.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.PatternSwathPattern.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.DisplayScreenDisplays.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.FlightDisplayTracking.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationGateDispersal.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationMeteredDispersal.SetViewNeedsUpdate();
                CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlDryMetered.SetViewNeedsUpdate();
                functionsToRun.RunSwathBoomValveLengthErrorCalculation = true;
                functionsToRun.RunUpdateFlowControl = true;
                functionsToRun.RunBoomValveStatusChangeCalculation = true;
                functionsToRun.RunUpdateLightbarSwathWidth = true;
                functionsToRun.RunUpdateMeterateRPMCalculator = true;
                functionsToRun.RunUpdateLegacyIFParameters = true;
                functionsToRun.RunUpdateFalconFlowParameters = true;
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.PatternSwathSwath [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }

        // A zoom change only refreshes the tracking display. It is the last flag checked on each
        // call.
        if (CurrentStatus.ModelChanges.Zoom.GetAndClearModelChanged())
        {
            try
            {
                CurrentStatus.ViewsNeedsUpdate.FlightDisplayTracking.SetViewNeedsUpdate();
            }
            catch (Exception ex)
            {
                _loggingService.LogMessage = string.Format("{0} : Failed  : CurrentStatus.ModelChanges.Zoom [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                _loggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", this._loggingService.LogMessage, ex.ToString());
            }
            finally
            {
                _loggingService.SaveLogFile();
            }
        }
    }
}
