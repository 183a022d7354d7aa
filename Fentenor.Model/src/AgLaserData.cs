/*
 * Holds the state of one AgLaser reading. It has a processed result and a raw height as SLDouble
 * values, a list of samples, an alive flag and the time of the last reading. All of these are set
 * in their initializers, so a new instance starts Alive, with an empty list and a current
 * timestamp.
 */
using System;
using System.Collections.Generic;
using Fentenor.Enums;
using Fentenor.Units;

namespace Fentenor.Model
{
    [Serializable]
    public class AgLaserData : BaseObjectNonActive
    {
        public int DataIndex { get; set; }
        public SLDouble AgLaserResult { get; set; } = new SLDouble("AgLaser Result", 0.0, E_ValueUnitTypes.AglaserHeight, E_ValueLimitType.Absolute, E_ValueLimitType.Absolute, 0.0, 0.0, 1.0, E_FormatSpecifiers.Decimal_2, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.Standard0, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.Standard0);
        /// <summary>
        /// RawHeight takes the same unit type as AgLaserResult but different limit, step and format
        /// arguments, so the two show and limit differently.
        /// </summary>
        public SLDouble RawHeight { get; set; } = new SLDouble("Raw Height", 0.0, E_ValueUnitTypes.AglaserHeight, E_ValueLimitType.Absolute, E_ValueLimitType.Absolute, Double.NegativeInfinity, Double.PositiveInfinity, 0.25, E_FormatSpecifiers.Decimal_3, Double.NegativeInfinity, Double.PositiveInfinity, 1.0, E_FormatSpecifiers.Decimal_3, double.MinValue, double.MaxValue, 0.0, E_FormatSpecifiers.Standard0);
        public List<double> AgLaserList { get; set; } = new List<double>();
        public E_AliveState Alive { get; set; } = E_AliveState.Alive;
        /// <summary>
        /// Uses UTC plus CurrentStatus.UTCOffset, the same clock as AIMMSRec.Sampletime, so the two
        /// times can be compared directly.
        /// </summary>
        public DateTime LastAgLaser { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;
    }
}
