using System;
using System.Linq;

namespace Fentenor.Enums
{
    /// <summary>
    /// "CAN Data Type to the Falcon Flow Control from the Falcon Software
    /// </summary>
    public enum E_CANDataToFalconFlowControl
    {
        /// <summary>
        /// Implicit values 0-3. The order defines the wire codes.
        /// </summary>
        SetState,
        SetConfig,
        ValveTest,
        Ack_SW_or_ECU
    }
}
