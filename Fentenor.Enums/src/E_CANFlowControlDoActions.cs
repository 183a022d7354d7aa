/*
 * Lists eight flow control actions with codes 0 to 7 in declared order, from
 * ResetCumulativeTurbinePulsesPrimary at 0 to ResetTrim at 7.
 */
namespace Fentenor.Enums
{
    /// <summary>
    /// "CAN Falcon Flow Control DoActions"
    /// </summary>
    public enum E_CANFlowControlDoActions
    {
        ResetCumulativeTurbinePulsesPrimary, 
        ResetCumulativeTurbinePulsesDual, 
        ResetCumulativeTurbinePulsesHopper, 
        SetHopperMode, 
        ResetErrorWarningFlag, 
        SetAndGOTOGateEncodePosition,
        ActuateGatePerTime,
        ResetTrim
    }
}
