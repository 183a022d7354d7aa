/*
 * Holds one ModelChange per settings area of the model. Each one is a separate instance created
 * when ModelChanges is built, so changing one does not touch the others. The property names follow
 * area prefixes: Advanced, Application, Devices, Display, Lightbar, Jobs, Mapping, Pattern and a
 * few single entries. Each property has a public setter, so a caller can swap in another
 * ModelChange after construction, and then the one-instance-per-property rule no longer holds. The
 * class is Serializable, so every property is carried in the serialized form.
 */
using System;

namespace Fentenor.Model
{
    [Serializable]
    public class ModelChanges : BaseObjectNonActive
    {
        /// <summary>
        /// The Advanced group has three entries: unlocks, visibility and settings.
        /// </summary>
        public ModelChange AdvancedUnlocks { get; set; } = new ModelChange();
        public ModelChange AdvancedVisibility { get; set; } = new ModelChange();
        public ModelChange AdvancedSettings { get; set; } = new ModelChange();
        /// <summary>
        /// The Application entries cover dispersal, flow control per product kind, offset and
        /// hopper. Each flow-control variant has its own entry, so one can be marked without the
        /// others.
        /// </summary>
        public ModelChange ApplicationBoomDispersal { get; set; } = new ModelChange();
        public ModelChange ApplicationDryGateSingleProfile { get; set; } = new ModelChange();
        public ModelChange ApplicationFlowControl { get; set; } = new ModelChange();
        public ModelChange ApplicationFlowControlDryGate { get; set; } = new ModelChange();
        /// <summary>
        /// This is separate from ApplicationFlowControlDryGate, so a COM port change can be tracked
        /// apart from the other dry-gate flow-control changes.
        /// </summary>
        public ModelChange ApplicationFlowControlDryGateCOMPortChange { get; set; } = new ModelChange();
        public ModelChange ApplicationFlowControlDryMetered { get; set; } = new ModelChange();
        public ModelChange ApplicationFlowControlLiquidDual { get; set; } = new ModelChange();
        public ModelChange ApplicationFlowControlLiquid { get; set; } = new ModelChange();
        public ModelChange ApplicationFlowControlFire { get; set; } = new ModelChange();
        public ModelChange ApplicationOffset { get; set; } = new ModelChange();
        public ModelChange ApplicationFlowControlNone { get; set; } = new ModelChange();
        public ModelChange ApplicationGateDispersal { get; set; } = new ModelChange();
        public ModelChange ApplicationMeteredDispersal { get; set; } = new ModelChange();
        public ModelChange ApplicationHopper { get; set; } = new ModelChange();
        /// <summary>
        /// DataExport has no group prefix and stands alone.
        /// </summary>
        public ModelChange DataExport { get; set; } = new ModelChange();
        /// <summary>
        /// Each device kind in the Devices group has its own entry, so a change to one device's
        /// settings is kept apart from the other devices.
        /// </summary>
        public ModelChange DevicesLiquidAdvanced { get; set; } = new ModelChange();
        public ModelChange DevicesLiquidAccessories { get; set; } = new ModelChange();
        public ModelChange DevicesLiquidController { get; set; } = new ModelChange();
        public ModelChange DevicesBoom { get; set; } = new ModelChange();
        public ModelChange DevicesAgLaser { get; set; } = new ModelChange();
        public ModelChange DevicesAIMMS { get; set; } = new ModelChange();
        public ModelChange DevicesMicronair { get; set; } = new ModelChange();
        public ModelChange DevicesAircraftSetup { get; set; } = new ModelChange();
        public ModelChange DevicesLastIF2_3Settings { get; set; } = new ModelChange();
        public ModelChange DevicesCOMPort { get; set; } = new ModelChange();
        public ModelChange DevicesFalconAdvanced { get; set; } = new ModelChange();
        public ModelChange DevicesInitialGateSetup { get; set; } = new ModelChange();
        public ModelChange DevicesElectricGateSetup { get; set; } = new ModelChange();
        public ModelChange DevicesMeterateSetup { get; set; } = new ModelChange();
        public ModelChange DevicesSpreader { get; set; } = new ModelChange();
        public ModelChange DevicesInput { get; set; } = new ModelChange();
        public ModelChange DevicesOutput { get; set; } = new ModelChange();
        /// <summary>
        /// The Display group covers hot keys, screen displays, language, screen control and the
        /// unit system.
        /// </summary>
        public ModelChange DisplayHotKeys { get; set; } = new ModelChange();
        public ModelChange DisplayScreenDisplays { get; set; } = new ModelChange();
        public ModelChange DisplayLanguage { get; set; } = new ModelChange();
        public ModelChange DisplayScreenControl { get; set; } = new ModelChange();
        public ModelChange DisplayUnitSystem { get; set; } = new ModelChange();
        public ModelChange LightbarDisplays { get; set; } = new ModelChange();
        public ModelChange LightbarSetup { get; set; } = new ModelChange();
        /// <summary>
        /// This is a separate instance from LightbarSetup, so a setup change that also needs a
        /// reset can be told apart from one that does not.
        /// </summary>
        public ModelChange LightbarSetupWithReset { get; set; } = new ModelChange();
        /// <summary>
        /// JobsAssignmentData and JobsSetup are separate entries even though they are not declared
        /// next to each other.
        /// </summary>
        public ModelChange JobsAssignmentData { get; set; } = new ModelChange();
        /// <summary>
        /// The Mapping group covers map setup, general pins, obstacles and ADS-B control.
        /// </summary>
        public ModelChange MappingMapSetup { get; set; } = new ModelChange();
        public ModelChange MappingGeneralPins { get; set; } = new ModelChange();
        public ModelChange MappingObstacles { get; set; } = new ModelChange();
        public ModelChange MappingADSBControl { get; set; } = new ModelChange();
        public ModelChange GPSIMUSetup { get; set; } = new ModelChange();
        public ModelChange JobsSetup { get; set; } = new ModelChange();
        /// <summary>
        /// The Pattern group splits into the pattern part and the swath part.
        /// </summary>
        public ModelChange PatternSwathPattern { get; set; } = new ModelChange();
        public ModelChange PatternSwathSwath { get; set; } = new ModelChange();
        public ModelChange RetentionItems { get; set; } = new ModelChange();
        public ModelChange Zoom { get; set; } = new ModelChange();
    }
}
