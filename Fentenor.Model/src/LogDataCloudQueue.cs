/*
 * Defines cloud upload queue entries. BaseCloudQueue holds the shared fields: log and entry ids,
 * aircraft and company ids, priority, creation time and a JSON payload. LogDataCloudQueueBackup
 * adds nothing. LogDataCloudQueue adds a send status, a message and a modified time.
 */
using Fentenor.Enums;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fentenor.Model
{
    [Serializable]
    public abstract class BaseCloudQueue
    {
        /// <summary>
        /// The index names declared here are inherited by both derived types.
        /// </summary>
        [Index("LogDataCloudQueue_LogDataId")]
        public Guid LogDataId { get; set; }
        public Guid Id { get; set; } = Guid.NewGuid();
        public Guid AircraftId { get; set; }
        public Guid CompanyId { get; set; }
        /// <summary>
        /// New entries start at Medium priority.
        /// </summary>
        public E_QueuePriority Priority { get; set; } = E_QueuePriority.Medium;

        [Index("LogDataCloudQueue_CreatedDate")]
        public DateTime CreatedDate { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;
        /// <summary>
        /// The payload is kept as a string; this class does not check whether it is valid JSON.
        /// </summary>
        public string JSonData { get; set; }
    }

    [Serializable]
    public class LogDataCloudQueueBackup : BaseCloudQueue
    {
        public LogDataCloudQueueBackup()
        {
        }
    }


    [Serializable]
    public class LogDataCloudQueue : BaseCloudQueue
    {
        public LogDataCloudQueue()
        {
        }
      
        /// <summary>
        /// Each new entry starts as Unsent.
        /// </summary>
        public E_QueueStatus Status { get; set; } = E_QueueStatus.Unsent;
        public string Message { get; set; }

        [Index("LogDataCloudQueue_ModifiedDate")]
        public DateTime ModifiedDate { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;
    }
}
