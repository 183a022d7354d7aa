/*
 * Defines the per-sample records attached to a log: position and motion samples, and target and
 * applied flow values. Each record carries a LogDataId and a LogData reference back to its parent
 * log, and a DataIndex column with a named database index. Newtonsoft attributes on the
 * back-references keep serialization from looping through the parent and its lists.
 */
using Newtonsoft.Json;
using Fentenor.Enums;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fentenor.Model
{
    [Serializable]
    public class GPSData : BaseObjectNonActive
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Altitude { get; set; }
        public double Speed { get; set; }
        public double Track { get; set; }
        public double CenterLineShift { get; set; }
        public double HalfSwathWidth { get; set; }
        public double XTrack { get; set; }

        /// <summary>
        /// The named database index speeds lookups and ordering by DataIndex.
        /// </summary>
        [Index("GPSData_DataIndex")]
        public int DataIndex { get; set; }
        /// <summary>
        /// Stamped when the object is created, as UTC shifted by CurrentStatus.UTCOffset, not when
        /// the sample is saved.
        /// </summary>
        public DateTime StatusDate { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;
        /// <summary>
        /// Starts at a fixed constant rather than the creation time, so an unassigned value stays
        /// apart from real receive times.
        /// </summary>
        public DateTime ReceivedDataTime { get; set; } = new DateTime(2000, 1, 1);
        public E_TrackingDataSource TrackingSource { get; set; } = E_TrackingDataSource.Unknown;
        public int GPSTime { get; set; } = 0;
        public int NavStatus { get; set; } = 0;
        /// <summary>
        /// Stored as a byte, so it only holds values from 0 to 255.
        /// </summary>
        public System.Byte Latency { get; set; } = 0;
        /// <summary>
        /// Starts at NoSolution until a sample supplies a standard deviation.
        /// </summary>
        public E_GPSStandardDeviation StdDev { get; set; } = E_GPSStandardDeviation.NoSolution;
        public bool Applying { get; set; } = false;

        public Guid LogDataId { get; set; }
        /// <summary>
        /// IsReference makes Newtonsoft write the log once and refer to it afterwards, and
        /// ReferenceLoopHandling.Ignore skips references that would loop back through the log's own
        /// lists.
        /// </summary>
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Ignore, IsReference = true)]
        public LogData LogData { get; set; }
    }


    /// <summary>
    /// Unlike GPSData, it does not derive from BaseObjectNonActive and generates its own Id when
    /// created.
    /// </summary>
    [Serializable]
    public class FlowTargetData
    {
        /// <summary>
        /// A new Guid is made for each instance; a deserialized or loaded value replaces it through
        /// the setter.
        /// </summary>
        public Guid Id { get; set; } = Guid.NewGuid();        
        public int FilterTolerance { get; set; } = 0;
        public float BaseRate { get; set; } = 0;
        public float TargetArea { get; set; } = 0;
        public int MeterCalculation { get; set; } = 0;

        [Index("FlowTargetData_DataIndex")]
        public int DataIndex { get; set; }               
        public bool BoomFlags { get; set; }
        public Guid LogDataId { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Ignore, IsReference = true)]
        public LogData LogData { get; set; }
    }

    /// <summary>
    /// Applied values sit in their own record type, with a DataIndex and LogDataId like the target
    /// record.
    /// </summary>
    [Serializable]
    public class FlowAppliedData
    {
        public Guid Id { get; set; } = Guid.NewGuid();
        public float AppliedRate { get; set; } = 0;
        public float AppliedArea { get; set; } = 0;
        public int ValvePosition { get; set; } = 0;

        [Index("FlowAppliedData_DataIndex")]
        public int DataIndex { get; set; }
        public Guid LogDataId { get; set; }

        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Ignore, IsReference = true)]
        public LogData LogData { get; set; }
    }
}
