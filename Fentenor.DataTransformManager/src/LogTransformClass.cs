using System;
using System.Runtime.InteropServices;

namespace Fentenor.DataTransformManager
{
    /// <summary>
    /// Turns the log records into the bytes of the binary .log format.
    /// </summary>
    public static class LogTransformClass
    {
        /// <summary>
        /// Marshals a sequential-layout record to its bytes, in the machine's byte order (little-endian
        /// on the hosts the log is read on). Bytes the record's fields do not fill stay zero.
        /// </summary>
        public static byte[] Serialize(object record)
        {
            byte[] bytes = new byte[Marshal.SizeOf(record)];
            GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                Marshal.StructureToPtr(record, handle.AddrOfPinnedObject(), false);
            }
            finally
            {
                handle.Free();
            }

            return bytes;
        }

        /// <summary>
        /// Packs a date and time into the 5 bytes that the log decoder reads back:
        /// byte 0 = year bits 0-3 (years since 1993) and month; byte 1 = the odd second and the
        /// hundredths; byte 2 = minute bits 0-2 and the seconds halved; byte 3 = hour and minute
        /// bits 3-5; byte 4 = year bits 4-6 and day.
        /// </summary>
        public static byte[] SerializeDateTime(DateTime dateTime)
        {
            int year = dateTime.Year - 1993;
            int hundredths = dateTime.Millisecond / 10;

            return new byte[]
            {
                (byte)(((year & 0x0F) << 4) | (dateTime.Month & 0x0F)),
                (byte)(((dateTime.Second & 0x01) << 7) | (hundredths & 0x7F)),
                (byte)(((dateTime.Minute & 0x07) << 5) | ((dateTime.Second >> 1) & 0x1F)),
                (byte)(((dateTime.Hour & 0x1F) << 3) | ((dateTime.Minute >> 3) & 0x07)),
                (byte)((((year >> 4) & 0x07) << 5) | (dateTime.Day & 0x1F))
            };
        }
    }
}
