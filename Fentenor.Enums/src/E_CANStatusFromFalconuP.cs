using System.Linq;

namespace Fentenor.Enums
{
    /// <summary>
    /// "CAN Status Types from the Falcon uP to the Falcon Software"
    /// </summary>
    public enum E_CANStatusFromFalconuP
    {
        /// <summary>
        /// This is the only member, with value 0.
        /// </summary>
        Temperatures
    }
}
