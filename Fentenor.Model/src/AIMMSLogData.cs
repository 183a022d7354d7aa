/*
 * Stores one serialized payload string for a LogData parent, ordered by the indexed DataIndex and
 * stamped at creation with DateTime.UtcNow plus CurrentStatus.UTCOffset.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;

namespace Fentenor.Model
{
    [Serializable]
    public class AIMMSLogData
    {
        public string SerializedData { get; set; }

        public Guid LogDataId { get; set; }
        /// <summary>
        /// Newtonsoft writes this as a reference and ignores loops that run back through it.
        /// </summary>
        [JsonProperty(IsReference = true, ReferenceLoopHandling = ReferenceLoopHandling.Ignore)]
        public LogData LogData { get; set; }
        public Guid Id { get; set; } = Guid.NewGuid();

        [Index("AIMMSLogData_DataIndex")]
        public int DataIndex { get; set; } = 0;
        public DateTime CreatedDate { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;

    }
}
