using System.Linq;

namespace Fentenor.Enums
{
    /// <summary>
    /// Enumerates the Can Info Types the Flow Controller can send to the Falcon Software
    /// </summary>
    public enum E_CANInfoFromFlowController
    {
        /// <summary>
        /// Members run 0-8 implicitly, and FirmwareVersionNew sits apart at 255.
        /// </summary>
        HardwareVersion,
        HardwareDateOfMfg,
        HardwareSN,
        FirmwareVersion,
        Uptime,
        Unlock0,
        Unlock1,
        Unlock2,
        Unlock3,
        //For testing, is written to storage as a long and when converted to a byte[] is 8 bytes, in uP it is only read out
        //byte 0-2, however, to get the value back from the storage, I only take out 3 bytes,
        //so the other 5 bytes will be garbage data which cannot occur  when message is sent to FalconSW, for some reason
        //it gets around the if statement block for this enum if passed in as a E_CANInfoFromFlowController_Test1 or as  
        //(E_CANInfoFromFlowController)255
        FirmwareVersionNew = 0xFF,
    }
}
