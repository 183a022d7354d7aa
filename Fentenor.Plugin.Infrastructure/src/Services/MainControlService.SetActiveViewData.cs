/*
 * Turns pending refresh flags in CurrentStatus.ViewsNeedsUpdate into parameterless Prism update
 * events, one event type per flag. Each flag is passed to GetAndClearViewNeedsUpdate, and its
 * event is published only when that call returns true, so a flag that is set once drives one
 * publish and is then clear. The switch uses the active-view name to pick a section flag and a
 * view flag to check. Flags of views that are not active are not touched and stay pending until
 * their view becomes the active one. Six more flags are checked after the switch on every call,
 * and the Communications flag is set before it on every call.
 */
namespace Fentenor.Plugin.Infrastructure.Services
{
    using Enums;
    using Events;
    using Interfaces;
    using Prism.Events;
    using Fentenor.DataTransformManager.Interfaces;
    using System;
    using System.Windows;
    using System.Windows.Forms;

    /// <summary>
    /// Defines the <see cref="MainControlService" />.
    /// </summary>
    public partial class MainControlService : IMainControlService
    {
        /// <summary>
        /// Sets the active view data.
        /// </summary>
        private void SetActiveViewData()
        {
            // This runs before the switch on every call, so the flag is already set when the
            // switch is reached in the same pass. While any view other than "Communications" is
            // active, nothing in this method clears it, so it simply stays set. If this line were
            // moved below the switch, the Communications view would get its event one call later
            // than it does now.
            CurrentStatus.ViewsNeedsUpdate.DiagnosticsCommunications.SetViewNeedsUpdate();
            // Matches the active-view string against the case labels with ordinal, case-sensitive
            // equality. There is no default, so a null or unlisted name, or one that differs only
            // in case or spacing, runs no case and goes straight to the checks after the switch.
            // The labels are display names rather than flag names: several map to flags or events
            // named differently, so adding a view means adding its exact label here. Every case
            // ends in break, so at most one case body runs per call.
            switch (ActiveViewFromConfigManager)
            {
                // Every case below follows the same two-step pattern: the parent section flag
                // (here Advanced) is checked first, then the view's own flag. The two checks are
                // independent, so either event, both or neither may be published. Example: with
                // Advanced and AdvancedUnlocks both set, this case publishes
                // AdvancedViewUpdateEvent and then AdvancedUnlocksViewUpdateEvent, and leaves both
                // flags cleared. With only AdvancedUnlocks set, just the second event goes out.
                case "Unlocks":
                    // GetEvent<T>() on a Prism event aggregator returns the same event instance
                    // for a given type on each call. Publish() with no argument notifies that
                    // event's subscribers. Subscribers registered on the publisher thread run
                    // before Publish returns, so they see the section event before the view event.
                    if (CurrentStatus.ViewsNeedsUpdate.Advanced.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<AdvancedViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.AdvancedUnlocks.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<AdvancedUnlocksViewUpdateEvent>().Publish();
                    break;
                // "Unlocks", "Visibility" and "Advanced Settings" share the Advanced section flag,
                // so whichever of the three is active first clears it. The section event is not
                // published again when the user moves to a sibling view, unless the flag is set
                // again in between.
                case "Visibility":
                    if (CurrentStatus.ViewsNeedsUpdate.Advanced.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<AdvancedViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.AdvancedVisibility.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<AdvancedVisibilityViewUpdateEvent>().Publish();
                    break;
                case "Advanced Settings":
                    if (CurrentStatus.ViewsNeedsUpdate.Advanced.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<AdvancedViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.AdvancedSettings.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<AdvancedSettingsViewUpdateEvent>().Publish();
                    break;
                // The Application cases, from here through "Current Wind", all share the
                // Application section flag. Example: if Application and ApplicationHopper are both
                // set while "Boom Dispersal" is active, this call publishes only the section event
                // and clears Application. ApplicationHopper stays set, and its event is published
                // on the first call where "Hopper" is the active view.
                case "Boom Dispersal":
                    if (CurrentStatus.ViewsNeedsUpdate.Application.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<ApplicationViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.ApplicationBoomDispersal.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<ApplicationBoomDispersalViewUpdateEvent>().Publish();
                    break;
                // This case and "Variable Rate Profiles" check different flags but publish the
                // same ApplicationDryControlSettingsViewUpdateEvent. Because the event carries no
                // payload, its subscribers cannot tell which of the two flags triggered it. The
                // flags say DryGate while the event says DryControl, so a search by one name will
                // not find the other.
                case "Single Profile Settings":
                   if (CurrentStatus.ViewsNeedsUpdate.Application.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<ApplicationViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.ApplicationDryGateSingleProfileSettings.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<ApplicationDryControlSettingsViewUpdateEvent>().Publish();
                    break;
                // This flag is cleared only while this view is active. A pending value here is not
                // consumed under "Single Profile Settings", even though both cases publish the
                // same event.
                case "Variable Rate Profiles":
                    if (CurrentStatus.ViewsNeedsUpdate.Application.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<ApplicationViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.ApplicationDryGateVariableRateProfileSettings.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<ApplicationDryControlSettingsViewUpdateEvent>().Publish();
                    break;
                // The six flow-control cases, from here through "No Flow Control", each have their
                // own flag and event under the Application section. Only the case named by the
                // active-view string is refreshed, and the other five flags keep whatever pending
                // state they have.
                case "Flow Control Dry Gate":
                    if (CurrentStatus.ViewsNeedsUpdate.Application.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<ApplicationViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlDryGate.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<ApplicationFlowControlDryGateViewUpdateEvent>().Publish();
                    break;
                case "Flow Control Dry Metered":
                    if (CurrentStatus.ViewsNeedsUpdate.Application.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<ApplicationViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlDryMetered.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<ApplicationFlowControlDryMeteredViewUpdateEvent>().Publish();
                    break;
                case "Flow Control Liquid":
                    if (CurrentStatus.ViewsNeedsUpdate.Application.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<ApplicationViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlLiquid.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<ApplicationFlowControlLiquidViewUpdateEvent>().Publish();
                    break;
                // Matching compares the whole string, so "Flow Control Liquid" and "Flow Control
                // Liquid Dual" never overlap: each label selects only its own flag and event.
                case "Flow Control Liquid Dual":
                    if (CurrentStatus.ViewsNeedsUpdate.Application.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<ApplicationViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlLiquidDual.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<ApplicationFlowControlLiquidDualViewUpdateEvent>().Publish();
                    break;
                case "Flow Control Fire":
                    if (CurrentStatus.ViewsNeedsUpdate.Application.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<ApplicationViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlFire.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<ApplicationFlowControlFireViewUpdateEvent>().Publish();
                    break;
                // The label reads "No Flow Control", while the flag and event carry
                // FlowControlNone.
                case "No Flow Control":
                    if (CurrentStatus.ViewsNeedsUpdate.Application.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<ApplicationViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.ApplicationFlowControlNone.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<ApplicationFlowControlNoneViewUpdateEvent>().Publish();
                    break;
                case "Gate Dispersal":
                    if (CurrentStatus.ViewsNeedsUpdate.Application.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<ApplicationViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.ApplicationGateDispersal.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<ApplicationGateDispersalViewUpdateEvent>().Publish();
                    break;
                case "Metered Dispersal":
                    if (CurrentStatus.ViewsNeedsUpdate.Application.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<ApplicationViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.ApplicationMeteredDispersal.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<ApplicationMeteredDispersalViewUpdateEvent>().Publish();
                    break;
                case "Hopper":
                    if (CurrentStatus.ViewsNeedsUpdate.Application.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<ApplicationViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.ApplicationHopper.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<ApplicationHopperViewUpdateEvent>().Publish();
                    break;
                case "Application Offset":
                    if (CurrentStatus.ViewsNeedsUpdate.Application.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<ApplicationViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.ApplicationOffset.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<ApplicationOffsetViewUpdateEvent>().Publish();
                    break;
                // This case clears the Application section flag like its neighbours, but its own
                // flag and event are named CurrentWind, without the Application prefix.
                case "Current Wind":
                    if (CurrentStatus.ViewsNeedsUpdate.Application.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<ApplicationViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.CurrentWind.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<CurrentWindViewUpdateEvent>().Publish();
                    break;
                // This is the only case in the Data section, so the Data flag is cleared only
                // while "Advanced Log Export" is active and stays set under every other view.
                case "Advanced Log Export":
                    if (CurrentStatus.ViewsNeedsUpdate.Data.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DataViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.DataLogExport.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DataLogExportViewUpdateEvent>().Publish();
                    break;
                // This starts the Devices section, which has the most cases in this switch:
                // fifteen, from "AgLaser" through "Output". Each of them clears the Devices flag,
                // so the Devices event goes out once per setting of that flag, under whichever
                // device view is active at that moment.
                case "AgLaser":
                    if (CurrentStatus.ViewsNeedsUpdate.Devices.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DevicesViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.DevicesAgLaser.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DevicesAgLaserViewUpdateEvent>().Publish();
                    break;
                case "AIMMS":
                    if (CurrentStatus.ViewsNeedsUpdate.Devices.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DevicesViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.DevicesAIMMS.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DevicesAIMMSViewUpdateEvent>().Publish();
                    break;
                case "Micronair":
                    if (CurrentStatus.ViewsNeedsUpdate.Devices.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DevicesViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.DevicesMicronair.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DevicesMicronairViewUpdateEvent>().Publish();
                    break;
                case "Aircraft Setup":
                    if (CurrentStatus.ViewsNeedsUpdate.Devices.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DevicesViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.DevicesAircraftSetup.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DevicesAircraftSetupViewUpdateEvent>().Publish();
                    break;
                // The label is plural, the flag is DevicesBoom and the event is
                // DevicesBoomControlsViewUpdateEvent. These three names must stay paired here if
                // any one of them is renamed.
                case "Booms":
                    if (CurrentStatus.ViewsNeedsUpdate.Devices.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DevicesViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.DevicesBoom.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DevicesBoomControlsViewUpdateEvent>().Publish();
                    break;
                case "Falcon Advanced":
                    if (CurrentStatus.ViewsNeedsUpdate.Devices.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DevicesViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.DevicesFalconAdvanced.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DevicesFalconDevicesAdvancedViewUpdateEvent>().Publish();
                    break;
                case "Liquid Accessories":
                    if (CurrentStatus.ViewsNeedsUpdate.Devices.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DevicesViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.DevicesLiquidAccessories.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DevicesLiquidAccessoriesViewUpdateEvent>().Publish();
                    break;
                case "Liquid Advanced":
                    if (CurrentStatus.ViewsNeedsUpdate.Devices.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DevicesViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.DevicesLiquidAdvanced.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DevicesLiquidAdvancedViewUpdateEvent>().Publish();
                    break;
                case "Liquid Controller":
                    if (CurrentStatus.ViewsNeedsUpdate.Devices.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DevicesViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.DevicesLiquidController.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DevicesLiquidControllerViewUpdateEvent>().Publish();
                    break;
                // "Electric Gate Setup" and "Gate Setup" are separate exact labels with separate
                // flags. Neither one consumes the other's pending update.
                case "Electric Gate Setup":
                    if (CurrentStatus.ViewsNeedsUpdate.Devices.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DevicesViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.DevicesElectricGateSetup.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DevicesElectricGateSetupViewUpdateEvent>().Publish();
                    break;
                // The plain "Gate Setup" label drives the DevicesInitialGateSetup flag and event.
                case "Gate Setup":
                    if (CurrentStatus.ViewsNeedsUpdate.Devices.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DevicesViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.DevicesInitialGateSetup.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DevicesInitialGateSetupViewUpdateEvent>().Publish();
                    break;
                case "Meterate Setup":
                    if (CurrentStatus.ViewsNeedsUpdate.Devices.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DevicesViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.DevicesMeterateSetup.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DevicesMeterateSetupViewUpdateEvent>().Publish();
                    break;
                case "Spreader Setup":
                    if (CurrentStatus.ViewsNeedsUpdate.Devices.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DevicesViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.DevicesSpreaderSetup.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DevicesSpreaderSetupViewUpdateEvent>().Publish();
                    break;
                case "Input":
                    if (CurrentStatus.ViewsNeedsUpdate.Devices.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DevicesViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.DevicesInput.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DevicesInputViewUpdateEvent>().Publish();
                    break;
                case "Output":
                    if (CurrentStatus.ViewsNeedsUpdate.Devices.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DevicesViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.DevicesOutput.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DevicesOutputViewUpdateEvent>().Publish();
                    break;
                // This starts the Diagnostics section, whose eleven cases run through "IO
                // Diagnostics". "ADS-B In" is distinct from "ADS-B In Setup" further down, which
                // belongs to the Mapping section and uses a different flag and event.
                case "ADS-B In":
                    if (CurrentStatus.ViewsNeedsUpdate.Diagnostics.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DiagnosticsViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.DiagnosticsADSB.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DiagnosticsADSBViewUpdateEvent>().Publish();
                    break;
                case "Cloud":
                    if (CurrentStatus.ViewsNeedsUpdate.Diagnostics.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DiagnosticsViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.DiagnosticsCloud.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DiagnosticsCloudViewUpdateEvent>().Publish();
                    break;
                // The flag checked in this case's second step was set at the top of the method.
                // While this view is active, the second check therefore finds it set on every
                // call, and subscribers receive DiagnosticsCommunicationsViewUpdateEvent once per
                // call of this method. Other views get their event only after something else sets
                // their flag.
                case "Communications":
                    if (CurrentStatus.ViewsNeedsUpdate.Diagnostics.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DiagnosticsViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.DiagnosticsCommunications.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DiagnosticsCommunicationsViewUpdateEvent>().Publish();
                    break;
                case "CPU Diagnostics":
                    if (CurrentStatus.ViewsNeedsUpdate.Diagnostics.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DiagnosticsViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.DiagnosticsCPU.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DiagnosticsCPUViewUpdateEvent>().Publish();
                    break;
                case "Display Diagnostics":
                    if (CurrentStatus.ViewsNeedsUpdate.Diagnostics.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DiagnosticsViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.DiagnosticsDisplay.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DiagnosticsDisplayViewUpdateEvent>().Publish();
                    break;
                // The label, flag and event use three different names here: "Flow Diagnostics",
                // DiagnosticsFlowController and DiagnosticsFlowViewUpdateEvent.
                case "Flow Diagnostics":
                    if (CurrentStatus.ViewsNeedsUpdate.Diagnostics.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DiagnosticsViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.DiagnosticsFlowController.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DiagnosticsFlowViewUpdateEvent>().Publish();
                    break;
                // Because matching is exact, "GPS" selects only this Diagnostics case. "GPS/IMU
                // Setup" is a separate Mapping case with its own flag.
                case "GPS":
                    if (CurrentStatus.ViewsNeedsUpdate.Diagnostics.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DiagnosticsViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.DiagnosticsGPS.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DiagnosticsGPSViewUpdateEvent>().Publish();
                    break;
                // "Software Versions" and "Software" are separate labels. A switch does no prefix
                // matching, so each one clears only its own flag.
                case "Software Versions":
                    if (CurrentStatus.ViewsNeedsUpdate.Diagnostics.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DiagnosticsViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.DiagnosticsVersions.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DiagnosticsVersionsViewUpdateEvent>().Publish();
                    break;
                case "Software":
                    if (CurrentStatus.ViewsNeedsUpdate.Diagnostics.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DiagnosticsViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.DiagnosticsSoftware.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DiagnosticsSoftwareViewUpdateEvent>().Publish();
                    break;
                case "Lightbar Diagnostics":
                    if (CurrentStatus.ViewsNeedsUpdate.Diagnostics.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DiagnosticsViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.DiagnosticsLightbar.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DiagnosticsLightbarViewUpdateEvent>().Publish();
                    break;
                // "IO Diagnostics" maps to the DiagnosticsIOTest flag and event.
                case "IO Diagnostics":
                    if (CurrentStatus.ViewsNeedsUpdate.Diagnostics.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DiagnosticsViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.DiagnosticsIOTest.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DiagnosticsIOTestViewUpdateEvent>().Publish();
                    break;
                // This starts the Display section. The label is spelled "HotKeys" with a capital
                // K, and because matching is case-sensitive, "Hotkeys" would match no case.
                case "HotKeys":
                    if (CurrentStatus.ViewsNeedsUpdate.Display.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DisplayViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.DisplayHotkeys.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DisplayHotKeysViewUpdateEvent>().Publish();
                    break;
                case "Language Setup":
                    if (CurrentStatus.ViewsNeedsUpdate.Display.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DisplayViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.DisplayLanguage.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DisplayLanguageViewUpdateEvent>().Publish();
                    break;
                case "Screen Control":
                    if (CurrentStatus.ViewsNeedsUpdate.Display.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DisplayViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.DisplayScreenControl.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DisplayScreenControlViewUpdateEvent>().Publish();
                    break;
                case "Screen Displays":
                    if (CurrentStatus.ViewsNeedsUpdate.Display.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DisplayViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.DisplayScreenDisplays.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DisplayScreenDisplaysViewUpdateEvent>().Publish();
                    break;
                // "Units Setup" checks the DisplayUnitSystem flag but publishes
                // DisplayUnitDisplayViewUpdateEvent.
                case "Units Setup":
                    if (CurrentStatus.ViewsNeedsUpdate.Display.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DisplayViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.DisplayUnitSystem.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<DisplayUnitDisplayViewUpdateEvent>().Publish();
                    break;
                // This starts the Jobs section. These labels clear the Jobs flag: "Import Job(s)",
                // "Job Selection", "Polygon Selection", "Polygon Pattern" and "Poly Pattern". The
                // "Poly Selection" case does not.
                case "Import Job(s)":
                    if (CurrentStatus.ViewsNeedsUpdate.Jobs.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<JobsViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.JobsImport.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<JobsImportViewUpdateEvent>().Publish();
                    break;
                // "Job Selection" maps to the JobsLogsSelection flag and event.
                case "Job Selection":
                    if (CurrentStatus.ViewsNeedsUpdate.Jobs.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<JobsViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.JobsLogsSelection.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<JobsLogsSelectionViewUpdateEvent>().Publish();
                    break;
                case "Polygon Selection":
                    if (CurrentStatus.ViewsNeedsUpdate.Jobs.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<JobsViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.JobsPolygonSelection.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<JobsPolygonSelectionViewUpdateEvent>().Publish();
                    break;
                // Two labels fall through to one body, so either spelling refreshes the Jobs
                // section and JobsPolygonPattern in the same way. C# allows this stacking only
                // because the first label has no statements of its own.
                case "Polygon Pattern":
                case "Poly Pattern":
                    if (CurrentStatus.ViewsNeedsUpdate.Jobs.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<JobsViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.JobsPolygonPattern.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<JobsPolygonPatternViewUpdateEvent>().Publish();
                    break;
                // Unlike the other cases, this one checks only one flag and no section flag. It
                // watches the PolygonSelection flag and publishes the polygon selection event. Its
                // flag differs from "Polygon Selection" above, which uses JobsPolygonSelection
                // with the same event.
                case "Poly Selection":
                    if (CurrentStatus.ViewsNeedsUpdate.PolygonSelection.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<JobsPolygonSelectionViewUpdateEvent>().Publish();
                    break;
                // "Lightbar Display" and "Lightbar Setup" share the Lightbar section flag. That
                // flag is separate from "Lightbar Diagnostics", which clears the Diagnostics flag
                // instead.
                case "Lightbar Display":
                    if (CurrentStatus.ViewsNeedsUpdate.Lightbar.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<LightbarViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.LightbarDisplays.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<LightbarDisplaysViewUpdateEvent>().Publish();
                    break;
                case "Lightbar Setup":
                    if (CurrentStatus.ViewsNeedsUpdate.Lightbar.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<LightbarViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.LightbarSetup.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<LightbarSetupViewUpdateEvent>().Publish();
                    break;
                // This starts the Mapping section. Its six cases, from here through "ADS-B In
                // Setup", all clear the Mapping flag.
                case "Map Setup":
                    if (CurrentStatus.ViewsNeedsUpdate.Mapping.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<MappingViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.MappingMapSetup.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<MappingMapSetupViewUpdateEvent>().Publish();
                    break;
                case "GPS/IMU Setup":
                    if (CurrentStatus.ViewsNeedsUpdate.Mapping.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<MappingViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<MappingGPSSetupViewUpdateEvent>().Publish();
                    break;
                // The "Waypoints" label drives the MappingPinsSetup flag and event.
                case "Waypoints":
                    if (CurrentStatus.ViewsNeedsUpdate.Mapping.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<MappingViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.MappingPinsSetup.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<MappingPinsSetupViewUpdateEvent>().Publish();
                    break;
                case "Obstacles":
                    if (CurrentStatus.ViewsNeedsUpdate.Mapping.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<MappingViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.MappingObstacles.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<MappingObstaclesViewUpdateEvent>().Publish();
                    break;
                case "Guidance Mode":
                    if (CurrentStatus.ViewsNeedsUpdate.Mapping.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<MappingViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.MappingGuidanceModeSetup.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<MappingGuidanceModeSetupViewUpdateEvent>().Publish();
                    break;
                // "ADS-B In Setup" maps to the MappingADSBControl flag and event, not to any
                // Diagnostics flag.
                case "ADS-B In Setup":
                    if (CurrentStatus.ViewsNeedsUpdate.Mapping.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<MappingViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.MappingADSBControl.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<MappingADSBControlViewUpdateEvent>().Publish();
                    break;
                // "Pattern" and "Swath" share the PatternSwath section flag. "Pattern" is a
                // different label from "Polygon Pattern", and the two never match each other.
                case "Pattern":
                    if (CurrentStatus.ViewsNeedsUpdate.PatternSwath.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<PatternSwathViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.PatternSwathPattern.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<PatternSwathPatternViewUpdateEvent>().Publish();
                    break;
                case "Swath":
                    if (CurrentStatus.ViewsNeedsUpdate.PatternSwath.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<PatternSwathViewUpdateEvent>().Publish();
                    if (CurrentStatus.ViewsNeedsUpdate.PatternSwathSwath.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<PatternSwathSwathViewUpdateEvent>().Publish();
                    break;
            }
            // These six checks run after the switch on every call, whatever the active view and
            // even when no case matched, so their flags never wait for a view name. Because they
            // follow the switch, the active view's events are published first in each pass.
            if (CurrentStatus.ViewsNeedsUpdate.Calculator.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<CalculatorViewUpdateEvent>().Publish();
            if (CurrentStatus.ViewsNeedsUpdate.MainSetup.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<MainSetupViewUpdateEvent>().Publish();
            if (CurrentStatus.ViewsNeedsUpdate.QuickSettings.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<QuickSettingsViewUpdateEvent>().Publish();
            if (CurrentStatus.ViewsNeedsUpdate.FlightDisplayTracking.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<FlightDisplayTrackingViewUpdateEvent>().Publish();
            if (CurrentStatus.ViewsNeedsUpdate.FlightDisplayADSB.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<FlightDisplayADSBViewUpdateEvent>().Publish();
            // This is the last step. The method returns nothing, so a call's only effects are
            // cleared flags, the Communications flag set at the top, and the events published.
            if (CurrentStatus.ViewsNeedsUpdate.ManualSimulator.GetAndClearViewNeedsUpdate()) _eventAggregator.GetEvent<ManualSimulatorViewUpdateEvent>().Publish();
        }
    }
}
