using System;
using System.Collections.Generic;
using Fentenor.Enums;

namespace Fentenor.Plugin.Infrastructure.FTDI
{
    /// <summary>
    /// One frame on the FTDI link to the bridge board:
    /// '^' (0x5E), message type, payload size (2 bytes), type ID (2 bytes), payload, '&amp;' (0x26).
    /// The two-byte fields are big-endian, at the positions E_DataPackageIndex names. The type ID
    /// (the 11-bit CAN identifier of a CAN frame, or the info type of an info frame) travels in the
    /// header field E_DataPackageIndex calls SequenceNumber: the sender has no other place for it,
    /// and a received CAN frame carries nothing but its 0 to 8 data bytes as payload.
    /// </summary>
    public class FTDIDataPacket
    {
        private const byte START_BYTE = 0x5E;
        private const byte END_BYTE = 0x26;

        public E_FTDIMessageType FTDI_MessageType { get; set; }
        public ushort FTDI_TypeID { get; set; }
        public ushort FTDI_PayloadSize { get; set; }
        public List<byte> FTDI_PayloadList { get; set; }

        /// <summary>
        /// Fills this packet from a received frame's header fields and payload, and returns it.
        /// </summary>
        public FTDIDataPacket FromList(E_FTDIMessageType messageType, ushort payloadSize, ushort typeId, List<byte> payload)
        {
            FTDI_MessageType = messageType;
            FTDI_PayloadSize = payloadSize;
            FTDI_TypeID = typeId;
            FTDI_PayloadList = payload;
            return this;
        }

        /// <summary>
        /// The frame as sent: header, FTDI_PayloadSize payload bytes (zeros where the list is
        /// shorter or null) and the end byte.
        /// </summary>
        public byte[] ToArray2()
        {
            int payloadStart = (int)E_DataPackageIndex.Payload;
            byte[] frame = new byte[payloadStart + FTDI_PayloadSize + 1];

            frame[(int)E_DataPackageIndex.Start] = START_BYTE;
            frame[(int)E_DataPackageIndex.Message_Type] = (byte)FTDI_MessageType;
            frame[(int)E_DataPackageIndex.Payload_Size_B1] = (byte)(FTDI_PayloadSize >> 8);
            frame[(int)E_DataPackageIndex.Payload_Size_B2] = (byte)FTDI_PayloadSize;
            frame[(int)E_DataPackageIndex.SequenceNumber_B1] = (byte)(FTDI_TypeID >> 8);
            frame[(int)E_DataPackageIndex.SequenceNumber_B2] = (byte)FTDI_TypeID;

            if (FTDI_PayloadList != null)
            {
                for (int i = 0; i < FTDI_PayloadSize && i < FTDI_PayloadList.Count; i++)
                {
                    frame[payloadStart + i] = FTDI_PayloadList[i];
                }
            }

            frame[payloadStart + FTDI_PayloadSize] = END_BYTE;
            return frame;
        }

        /// <summary>
        /// Copies byteCount bytes from startingPosition. With reverse set the copy is turned
        /// round, so a big-endian field from the frame reads right with BitConverter on a
        /// little-endian machine.
        /// </summary>
        public static byte[] GenerateByteArray(List<byte> bytes, int startingPosition, int byteCount, bool reverse)
        {
            byte[] theBytes = bytes.GetRange(startingPosition, byteCount).ToArray();
            if (reverse)
            {
                Array.Reverse(theBytes);
            }
            return theBytes;
        }
    }
}
