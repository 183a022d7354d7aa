using Fentenor.Model;
using System;
using System.Runtime.InteropServices;

namespace Fentenor.DataTransformManager
{
    /// <summary>
    /// Sequential layout with Pack 1 leaves no padding, so the fields total exactly the declared 38
    /// bytes: 2 + 32 + 2 + 2.
    /// </summary>
    [Serializable()]
    [StructLayout(LayoutKind.Sequential, Size = 38, Pack = 1)]
    public class JobInfo
    {
        public Int16 JobVersionId;                         // 2 - Always 2 bytes
        /// <summary>
        /// The marshaller expects exactly 32 bytes here; a null or shorter array fails to marshal.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]  // Must be a byte array to properly Marshal assign character values
        public byte[] JobFileName;                         // 32
        public Int16 NumberOfPolygons;                     // 2
        public Int16 NumberOfPatterns;                     // 2

        public JobInfo()
        {
        }
    }
}
