using System.Linq;

namespace Fentenor.Enums
{
    /// <summary>
    /// Enumerates the Can Types the Global Software can Decode from the Falcon Software
    /// </summary>
    public enum E_CANTypeFromFalconSoftwareToGlobalSLNodes
    {
        //General Global Packets for each Node
        CAN_Enable = 0
    }
}
