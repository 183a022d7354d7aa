/*
 * Holds one pair of float pressure readings, primary and dual, tied to a LogData parent through
 * LogDataId and ordered by a DataIndex that carries a named database index.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fentenor.Model
{
    [Serializable]
    public class BoomPressureData
    {
        [Index("BoomPressureData_DataIndex")]
        public int DataIndex { get; set; }
        public float PrimaryBoomPressure { get; set; }
        public float DualBoomPressure { get; set; }

        public Guid LogDataId { get; set; }
        [JsonProperty(IsReference = true, ReferenceLoopHandling = ReferenceLoopHandling.Ignore)]
        public LogData LogData { get; set; }

        public Guid Id { get; set; } = Guid.NewGuid();
    }
}
