/*
 * Holds three raw byte values for one tracked entry, filled in by the constructor.
 */
namespace Fentenor.Model
{
    public class TrackSVData
    {
        public byte System;
        public byte PRN;
        public byte Condition;
        /// <summary>
        /// Copies each argument into its matching field unchecked, so any byte value is accepted.
        /// </summary>
        public TrackSVData(byte pSystem, byte pPRN, byte pCondition)
        {
            System = pSystem;
            PRN = pPRN;
            Condition = pCondition;
        }
    }
}
