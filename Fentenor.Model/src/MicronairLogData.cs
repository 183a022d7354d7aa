/*
 * Holds a serialized data string for a LogData record, with an indexed DataIndex and a fresh Guid
 * Id per instance.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;

namespace Fentenor.Model
{
    [Serializable]
    public class MicronairLogData
    {
        public string SerializedData { get; set; }

        public Guid LogDataId { get; set; }
        [JsonProperty(IsReference = true, ReferenceLoopHandling = ReferenceLoopHandling.Ignore)]
        public LogData LogData { get; set; }
        public Guid Id { get; set; } = Guid.NewGuid();

        [Index("MicronairLogData_DataIndex")]
        public int DataIndex { get; set; } = 0;
        /// <summary>
        /// The offset is read once, when the object is created, so later changes to
        /// CurrentStatus.UTCOffset leave this value as it was.
        /// </summary>
        public DateTime CreatedDate { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;

    }
}
