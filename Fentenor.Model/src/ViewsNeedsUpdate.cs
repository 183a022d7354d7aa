/*
 * Gathers one ViewNeedsUpdate latch per named view, so code can raise the flag for one view, and
 * that view can poll and clear its own flag without touching the others. Each property gets its
 * own new instance when the object is built, so none is null unless code assigns null. The flags
 * are independent: raising one raises no other, and no member here raises or clears them in bulk.
 */
using System;

namespace Fentenor.Model
{
    /// <summary>
    /// Every property type is itself marked [Serializable], so a copy made through runtime
    /// serialization keeps each latch's raised or lowered state.
    /// </summary>
    [Serializable()]
    public class ViewsNeedsUpdate : BaseObjectNonActive
    {

        /// <summary>
        /// The setter lets a caller swap in a different latch. Any flag still raised on the
        /// replaced instance is then no longer seen through this property, and one instance
        /// assigned to two properties would tie their flags together.
        /// </summary>
        public ViewNeedsUpdate MainSetup { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate QuickSettings { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate FlightDisplayTracking { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate FlightDisplayADSB { get; set; } = new ViewNeedsUpdate();
        /// <summary>
        /// Whoever calls GetAndClearViewNeedsUpdate first consumes each raise, so if two readers
        /// poll the same property, only one of them sees it.
        /// </summary>
        public ViewNeedsUpdate ManualSimulator { get; set; } = new ViewNeedsUpdate();        
        public ViewNeedsUpdate Advanced { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate AdvancedUnlocks { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate AdvancedVisibility { get; set; } = new ViewNeedsUpdate();
        /// <summary>
        /// The four ApplicationFlowControl latches are separate, so raising the one for one variant
        /// leaves the other three false.
        /// </summary>
        public ViewNeedsUpdate ApplicationFlowControlDryMetered { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate ApplicationFlowControlLiquid { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate ApplicationFlowControlLiquidDual { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate ApplicationFlowControlFire { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate AdvancedSettings { get; set; } = new ViewNeedsUpdate();        
        /// <summary>
        /// Application is not linked to the Application latches below, and each of them is raised
        /// and cleared on its own.
        /// </summary>
        public ViewNeedsUpdate Application { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate ApplicationBoomDispersal { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate ApplicationDryGateSingleProfileSettings { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate ApplicationDryGateVariableRateProfileSettings { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate ApplicationFlowControlDryGate { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate ApplicationFlowControlNone { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate ApplicationGateDispersal { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate ApplicationMeteredDispersal { get; set; } = new ViewNeedsUpdate();        
        public ViewNeedsUpdate ApplicationHopper { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate ApplicationOffset { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate CurrentWind { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate Data { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate DataLogExport { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate DataCloud { get; set; } = new ViewNeedsUpdate();
        
        /// <summary>
        /// Raising Devices leaves every Devices latch below untouched, so a caller that wants those
        /// views refreshed has to raise each one.
        /// </summary>
        public ViewNeedsUpdate Devices { get; set; } = new ViewNeedsUpdate();        
        public ViewNeedsUpdate DevicesAgLaser { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate DevicesAircraftSetup { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate DevicesBoom { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate DevicesFalconAdvanced { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate DevicesLiquidAccessories { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate DevicesLiquidAdvanced { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate DevicesLiquidController { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate DevicesAIMMS { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate DevicesMicronair { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate DevicesElectricGateSetup { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate DevicesInitialGateSetup { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate DevicesMeterateSetup { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate DevicesSpreaderSetup { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate DevicesInput { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate DevicesOutput { get; set; } = new ViewNeedsUpdate();
        
        /// <summary>
        /// Diagnostics and the Diagnostics latches below are unlinked in the same way, and clearing
        /// the parent does not clear any child.
        /// </summary>
        public ViewNeedsUpdate Diagnostics { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate DiagnosticsADSB { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate DiagnosticsCloud { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate DiagnosticsCommunications { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate DiagnosticsCPU { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate DiagnosticsDisplay { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate DiagnosticsFlowController { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate DiagnosticsGPS { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate DiagnosticsVersions { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate DiagnosticsSoftware { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate DiagnosticsLightbar { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate DiagnosticsIOTest { get; set; } = new ViewNeedsUpdate();
        
        /// <summary>
        /// Display and its Display-prefixed latches are independent in the same way.
        /// </summary>
        public ViewNeedsUpdate Display { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate DisplayHotkeys { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate DisplayLanguage { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate DisplayScreenControl { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate DisplayScreenDisplays { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate DisplayUnitSystem { get; set; } = new ViewNeedsUpdate();
        
        /// <summary>
        /// PolygonSelection and JobsPolygonSelection are distinct instances, so raising one leaves
        /// the other false.
        /// </summary>
        public ViewNeedsUpdate Jobs { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate JobsLogsSelection { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate JobsPolygonSelection { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate JobsPolygonPattern { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate JobsImport { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate PolygonSelection { get; set; } = new ViewNeedsUpdate();
        
        /// <summary>
        /// Lightbar, Mapping and PatternSwath each stand apart from their prefixed siblings;
        /// raising MappingGPSSetup, for example, does not raise Mapping.
        /// </summary>
        public ViewNeedsUpdate Lightbar { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate LightbarSetup { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate LightbarDisplays { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate Mapping { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate MappingADSBControl { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate MappingPinsSetup { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate MappingObstacles { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate MappingGuidanceModeSetup { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate MappingGPSSetup { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate MappingMapSetup { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate PatternSwath { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate PatternSwathPattern { get; set; } = new ViewNeedsUpdate();
        public ViewNeedsUpdate PatternSwathSwath { get; set; } = new ViewNeedsUpdate();
        /// <summary>
        /// A new view needs its own property initialised with a new ViewNeedsUpdate, like the
        /// others, so that it starts non-null and lowered and shares no state.
        /// </summary>
        public ViewNeedsUpdate Calculator { get; set; } = new ViewNeedsUpdate();
    }
}
