using Fentenor.Languages;
using System.Linq;

namespace Fentenor.Enums
{
    /// <summary>
    /// Enumerates the serial communication ports accessible from a dropdown box within the optical sensor/electric gate. 
    /// For the optical sensor, the first two ports are physically usable. 
    /// On the electric gate, only the first port is usable. 
    /// The third port is internally used to receive input from the microcontroller
    /// </summary>
    public enum E_COMPorts
    {
        /// <summary>
        /// COM1 is 0, but COM2 is pinned to 2, so COM3 is 3 and None is 4. The value 1 is unused.
        /// </summary>
        [LocalizedDescription("Enum_COM_COMPort1")]
        COM1,
        [LocalizedDescription("Enum_COM_COMPort2")]
        COM2 = 2,
        [LocalizedDescription("Enum_COM_COMPort3")]
        COM3,
        [LocalizedDescription("Global_Text_None")]
        None,
        COM4,
    };
}
