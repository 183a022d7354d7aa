using System;
using System.Runtime.InteropServices;

namespace Fentenor.DataTransformManager
{
    /// <summary>
    /// JobInfo's 38-byte layout with the file name as a string.
    /// </summary>
    [Serializable()]
    [StructLayout(LayoutKind.Sequential, Size = 38, Pack = 1)]
    public class JobInfoNameString
    {
        public Int16 JobVersionId;                         // 2 - Always 2 bytes
        /// <summary>
        /// Marshalled as 32 ANSI bytes: up to 31 characters and a terminating zero, the rest zero.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string JobFileName;                         // 32
        public Int16 NumberOfPolygons;                     // 2
        public Int16 NumberOfPatterns;                     // 2

        public JobInfoNameString()
        {
        }
    }
}
