/*
 * Holds, for each of five output circuits, the condition under which it is actuated. The
 * auto-dispersal and small relay outputs take relay circuit states, the three other outputs take
 * simple circuit states, and all five default to SendWhileFlowing.
 */
using System;
using Fentenor.Enums;
using Fentenor.Languages;

namespace Fentenor.Model
{
    [Serializable]
    public class DevicesOutputModel : BaseSetupObject
    {
        public int DBVersion { get; set; } = 1;

        public E_RelayOutputCircuitState AutoDispersalFlowingCondition = E_RelayOutputCircuitState.SendWhileFlowing;
        public E_RelayOutputCircuitState SmallRelayActuationCondition = E_RelayOutputCircuitState.SendWhileFlowing;
        public E_SimpleOutputCircuitState IOOutput1ActuationCondition = E_SimpleOutputCircuitState.SendWhileFlowing;
        public E_SimpleOutputCircuitState COMOutput1ActuationCondition = E_SimpleOutputCircuitState.SendWhileFlowing;
        public E_SimpleOutputCircuitState COMIO1OutActuationCondition = E_SimpleOutputCircuitState.SendWhileFlowing;
    }
}
