using System;
using System.Runtime.InteropServices;

namespace Fentenor.DataTransformManager
{
    /// <summary>
    /// The 4 bytes that start every log record: start flag 0xA5, record length (header included),
    /// record type, and the XOR checksum, which the writer fills in at offset 3 last.
    /// </summary>
    [Serializable()]
    [StructLayout(LayoutKind.Sequential, Size = 4, Pack = 1)]
    public class RecordFormatHeader
    {
        public byte RecordStartFlag;                       // 1
        public byte RecordLength;                          // 1
        public byte RecordType;                            // 1
        public byte RecordChecksum;                        // 1
    }
}
