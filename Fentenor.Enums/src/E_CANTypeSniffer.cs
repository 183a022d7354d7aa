namespace Fentenor.Enums
{
    /// <summary>
    /// Enumerates the Can Commands for the New Sniffer
    /// </summary>
    public enum E_CANTypeSniffer
    {
        /// <summary>
        /// The values are explicit: 0, 2 and 4.
        /// </summary>
        OpenClose, //The CAN Port has been Opened
        USBStatus = 2, //0x2E
        ErrorStatus = 4 //0x40
    };
}
