/*
 * Tracks per-log queue information: ids, modified and created times, and a maximum data index,
 * each with its own named database index.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fentenor.Model
{
    public class LogDataCloudQueueInfo
    {
        [Index("LogDataCloudQueueInfo_LogDataId")]
        public Guid LogDataId { get; set; }
        /// <summary>
        /// A fresh Guid is made for each instance unless loaded data overwrites it.
        /// </summary>
        public Guid Id { get; set; } = Guid.NewGuid();

        [Index("LogDataCloudQueueInfo_ModifiedDate")]
        public DateTime ModifiedDate { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;
        [Index("LogDataCloudQueueInfo_CreatedDate")]
        public DateTime CreatedDate { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;
        /// <summary>
        /// The index on MaxDataIndex supports queries that filter or sort by it.
        /// </summary>
        [Index("LogDataCloudQueueInfo_MaxDataIndex")]
        public int MaxDataIndex { get; set; }
    }
}
