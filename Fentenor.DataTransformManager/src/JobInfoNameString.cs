using System;
using System.Runtime.InteropServices;

namespace Fentenor.DataTransformManager
{
    /// <summary>JobInfo with the file name as a zero-padded ANSI string.</summary>
    [Serializable()]
    [StructLayout(LayoutKind.Sequential, Size = 38, Pack = 1)]
    public class JobInfoNameString
    {
        public Int16 JobVersionId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string JobFileName;
        public Int16 NumberOfPolygons;
        public Int16 NumberOfPatterns;
    }
}
