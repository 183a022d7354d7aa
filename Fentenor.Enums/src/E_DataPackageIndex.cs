namespace Fentenor.Enums
{
    /// <summary>
    /// Byte positions in a frame on the FTDI link: '^' (0x5E) at 0, a header holding the message
    /// type, the payload size and the sequence number, the payload from index 6, and 0x26 right
    /// after the payload. Size and sequence are two bytes each, B1 the high byte. The sequence
    /// field carries the packet's type ID (CAN identifier or info type, FTDIDataPacket.FTDI_TypeID)
    /// both ways: the sender puts it nowhere else, and a CAN frame's payload is its data bytes only.
    /// </summary>
    public enum E_DataPackageIndex
    {
        Start = 0,
        Message_Type,
        Payload_Size_B1,
        Payload_Size_B2,
        SequenceNumber_B1,
        SequenceNumber_B2,
        Payload = 6
    }
}
