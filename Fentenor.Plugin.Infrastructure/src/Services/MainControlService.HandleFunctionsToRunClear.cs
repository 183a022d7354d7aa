/*
 * Resets a set of run flags on a FunctionsToRun instance by assigning false to each property
 * listed in the one method here, as part of the partial MainControlService class that implements
 * IMainControlService. The method reads no field of the service and no flag before writing, so it
 * depends on no shared state and needs no particular order among its assignments. Any caller that
 * later checks these flags sees them cleared until something sets them again.
 */
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class MainControlService : IMainControlService
    {
        /// <summary>
        /// Works on the object the caller passes, writing each listed flag and returning nothing.
        /// Any flag on FunctionsToRun that is not named below keeps the value it had before the
        /// call, so a newly added flag stays set after a clear unless an assignment for it is added
        /// here.
        /// </summary>
        public void HandleFunctionsToRunClear(FunctionsToRun functionsToRun)
        {
            // The assignments are independent of one another, so their order carries no meaning.
            // For example, a caller that sets RunUpdateTime to true and then calls this method
            // finds it false afterwards, so setting it again must happen after the clear.
            functionsToRun.RunUpdateTime = false;
            functionsToRun.RunUpdateLightbarTracking = false;
            functionsToRun.RunResetLightbarSettings = false;
            functionsToRun.RunUpdateARGate = false;
            functionsToRun.RunResetFalconuPSettings = false;
            functionsToRun.RunResetFlowControlSettings = false;
            functionsToRun.RunResetGIUSettings = false;
            functionsToRun.RunResetAIMMSCPSSettings = false;
            functionsToRun.RunUpdateTLElectricGate = false;
            // From here through RunDisplayErrorCalculation, error-calculation and check flags are
            // cleared alongside the update and reset flags above, so one call drops both kinds of
            // pending work.
            functionsToRun.RunLightbarErrorCalculation = false;
            functionsToRun.RunFLowControlErrorCalculation = false;
            functionsToRun.RunFalconuPErrors = false;
            functionsToRun.RunOverallCPUErrors = false;
            functionsToRun.RunFTDIErrorCalculation = false;
            functionsToRun.RunADSBErrorCalculation = false;
            functionsToRun.RunGPSErrorCalculation = false;
            functionsToRun.RunIMUOrientationCheck = false;
            functionsToRun.RunDevicesComPortsErrorCheck = false;
            functionsToRun.RunPowerErrorCalculation = false;
            functionsToRun.RunFalconSoftwareErrorCalculation = false;
            functionsToRun.RunCOMMErrorCalculation = false;
            functionsToRun.RunAgLaserErrorCalculation = false;
            functionsToRun.RunDisplayErrorCalculation = false;
            functionsToRun.RunSetupComPorts = false;
            functionsToRun.RunUpdateExternaCANConnection = false;
            functionsToRun.RunUpdateLegacyIFParameters = false;
            functionsToRun.RunUpdateFalconFlowParameters = false;
            functionsToRun.RunUpdateFlowControl = false;
            // The run of RunUpdateLightbar flags that starts here is cleared one by one down to
            // RunUpdateLightbarTotalLoads. RunUpdateGeneralStatus sits in the middle of that run
            // and is cleared the same way.
            functionsToRun.RunUpdateLightbarSettings = false;
            functionsToRun.RunUpdateLightbarXtrack = false;
            functionsToRun.RunUpdateLightbarAOI = false;
            functionsToRun.RunUpdateLightbarJobArea = false;
            functionsToRun.RunUpdateLightbarPatternArea = false;
            functionsToRun.RunUpdateLightbarDailyArea = false;
            functionsToRun.RunUpdateLightbarLoadArea = false;
            functionsToRun.RunUpdateLightbarTotalArea = false;
            functionsToRun.RunUpdateLightbarJobTime = false;
            functionsToRun.RunUpdateLightbarPatternTime = false;
            functionsToRun.RunUpdateLightbarDailyTime = false;
            functionsToRun.RunUpdateLightbarTotalTime = false;
            functionsToRun.RunUpdateLightbarGuidanceDistance = false;
            functionsToRun.RunUpdateLightbarGuidanceTime = false;
            functionsToRun.RunUpdateLightbarGuidanceBearing = false;
            functionsToRun.RunUpdateLightbarDryGateBaseSpeed = false;
            functionsToRun.RunUpdateLightbarDryGateEverySpeed = false;
            functionsToRun.RunUpdateLightbarSwathWidth = false;
            functionsToRun.RunUpdateLightbarTargetDryGateApplicationRate = false;
            functionsToRun.RunUpdateLightbarDryFlowRate = false;
            functionsToRun.RunUpdateLightbarDryMeteredBaseSpeed = false;
            functionsToRun.RunUpdateLightbarDryMeteredEverySpeed = false;
            functionsToRun.RunUpdateLightbarDryMeteredTargetTach = false;
            functionsToRun.RunUpdateLightbarDryMeteredTargetRotor = false;
            functionsToRun.RunUpdateLightbarDryMeteredMotorVoltage = false;
            functionsToRun.RunUpdateLightbarDryMeteredActiveState = false;
            functionsToRun.RunUpdateGeneralStatus = false;
            functionsToRun.RunUpdateLightbarHopperVolumeLiquid = false;
            functionsToRun.RunUpdateLightbarHopperWeightDryGate = false;
            functionsToRun.RunUpdateLightbarHopperWeightDryMetered = false;
            functionsToRun.RunUpdateLightbarDailyVolumeLiquid = false;
            functionsToRun.RunUpdateLightbarDailyWeightDryGate = false;
            functionsToRun.RunUpdateLightbarDailyWeightDryMetered = false;
            functionsToRun.RunUpdateLightbarSwathVolumeLiquid = false;
            functionsToRun.RunUpdateLightbarSwathWeightDryGate = false;
            functionsToRun.RunUpdateLightbarSwathWeightDryMetered = false;
            functionsToRun.RunUpdateLightbarTotalVolumeLiquid = false;
            functionsToRun.RunUpdateLightbarTotalWeightDryGate = false;
            functionsToRun.RunUpdateLightbarTotalWeightDryMetered = false;
            functionsToRun.RunUpdateLightbarPatternVolumeLiquid = false;
            functionsToRun.RunUpdateLightbarPatternWeightDryGate = false;
            functionsToRun.RunUpdateLightbarPatternWeightDryMetered = false;
            functionsToRun.RunUpdateLightbarJobVolumeLiquid = false;
            functionsToRun.RunUpdateLightbarJobWeightDryGate = false;
            functionsToRun.RunUpdateLightbarJobWeightDryMetered = false;
            functionsToRun.RunUpdateLightbarDailyLoads = false;
            functionsToRun.RunUpdateLightbarTotalLoads = false;
            // Simulation, swathing, GPS, obstacle and calculation flags from here on are cleared
            // in the same plain way as the display flags, with no flag depending on another.
            functionsToRun.RunDevicesBoomChangeForSimulationInDevicesBoomView = false;
            functionsToRun.RunSwathBoomValveLengthErrorCalculation = false;
            functionsToRun.RunMeterateCalibrationErrorCalculation = false;
            functionsToRun.RunBoomValveStatusChangeCalculation = false;
            functionsToRun.RunDisplayLanguageChange = false;
            functionsToRun.RunInitializeSwathing = false;
            functionsToRun.RunADSB_and_ObstacleWarningCalculation = false;
            functionsToRun.RunGPSInitStateMachine = false;
            functionsToRun.RunCloudErrorCalculation = false;
            functionsToRun.RunCalculateDirectionToPoly = false;
            functionsToRun.RunCalculateDirectionToPin = false;
            functionsToRun.RunObstacleCheck = false;
            functionsToRun.RunSwathingCalculations = false;
            functionsToRun.RunPolygonCalculations = false;
            functionsToRun.RunTotalAreaTimeCalculation = false;
            functionsToRun.RunVolumeCalculation = false;
            // UpdateTargetRate is the one member cleared here whose name lacks the Run prefix; it
            // is still reset to false like the rest.
            functionsToRun.UpdateTargetRate = false;
            functionsToRun.RunLoggingUpdate = false;
            functionsToRun.RunSetOutputTestOutput = false;
            functionsToRun.RunUpdateMeterateRPMCalculator = false;
            // This is the last assignment; once the method returns, every flag assigned above
            // reads false on the instance passed in.
            functionsToRun.RunCheckIMUData = false;
        }
    }
}
