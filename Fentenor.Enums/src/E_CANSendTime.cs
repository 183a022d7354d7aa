using System.Linq;

namespace Fentenor.Enums
{
    /// <summary>
    /// Enumerates the SendTime used for debug messages
    /// </summary>
    public enum E_CANSendTime
    {
        //Send Now - ie Set the Timer to 0 ms and then Send
        Now,
        //Send if Different from send value
        IfDifferent,
        //Not Yet, delay waiting for the trigger or for other things
        NotYet
    }
}
