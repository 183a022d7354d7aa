namespace Fentenor.Enums
{
    /// <summary>
    /// Enumerates the possible CAN Types within the GIU
    /// </summary>
    public enum E_CANTypeGIUCommand
    {
        /// <summary>
        /// CommandAck follows at 3, and ProgramMemoryCommand is pinned at 255.
        /// </summary>
        FirmwareVersionRequest = 2, //0x000C0002
        CommandAck,                 //0x000C0002
        //Added 07/10/2014 for GIU2.2 Hardware, needed to program the new GIU2.2s created on this date in the first place.
        ProgramMemoryCommand = 255//0x00FF0002
    };
}
