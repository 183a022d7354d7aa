/*
 * Records a snapshot of input states for an I/O test: increment, decrement, encoder button, two
 * COM inputs, the flowmeter input and five TH_ directional inputs, each starting Off. It also
 * holds outer and inner ring counts that start at zero. All members are public fields with no
 * logic, and the class is marked Serializable.
 */
using Fentenor.Enums;

namespace Fentenor.Model
{
    using System;
    using Fentenor.Enums;

    [Serializable]

    public class IOTestStatus : BaseObjectNonActive
    {
        #region CIOTestStatus
        public E_InputCircuitState IncState = E_InputCircuitState.Off;
        public E_InputCircuitState DecState = E_InputCircuitState.Off;
        public E_InputCircuitState EncoderButtonState = E_InputCircuitState.Off;
        public E_InputCircuitState COMIO1InputState = E_InputCircuitState.Off;
        public E_InputCircuitState COMInput1State = E_InputCircuitState.Off;
        public E_InputCircuitState FlowmeterInputState = E_InputCircuitState.Off;
        public int OuterRingCount = 0;
        public int InnerRingCount = 0;
        public E_InputCircuitState TH_UpState = E_InputCircuitState.Off;
        public E_InputCircuitState TH_RightState = E_InputCircuitState.Off;
        public E_InputCircuitState TH_DownState = E_InputCircuitState.Off;
        public E_InputCircuitState TH_LeftState = E_InputCircuitState.Off;
        public E_InputCircuitState TH_CenterState = E_InputCircuitState.Off;

        #endregion

    }
}
