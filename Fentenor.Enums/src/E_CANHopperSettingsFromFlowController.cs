using System.Linq;

namespace Fentenor.Enums
{
    /// <summary>
    /// "CAN Hopper Settings Types from the Flow Controller to the Falcon Software"
    /// </summary>
    public enum E_CANHopperSettingsFromFlowController
    {
        /// <summary>
        /// This is the only member, with value 0.
        /// </summary>
        ZCalAndDevices
    }
}
