namespace Fentenor.Enums
{
    /// <summary>
    /// "CAN Falcon Flow Control Setup Types"
    /// </summary>
    public enum E_CANFlowControlSetup
    {
        /// <summary>
        /// Implicit values 0-8. Reordering changes the setup code sent for each member.
        /// </summary>
        SetOpModeDryCal,
        SetSwath,
        SetUpDnStepsDry,
        SetOperationalAndTaskModes,
        SetDryGPSSpeedsAndMaxGateLevels,
        SetUpDnStepsPrimary,
        SetUpDnStepsDual,
        SetDirectLiquidCommandsPrimary,
        SetDirectLiquidCommandsDual
    }
}
