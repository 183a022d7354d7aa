/*
 * Records one creation time per aircraft for the cloud queue.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fentenor.Model
{
    [Serializable]
    public class LogDataCloudQueueAircraft
    {
        /// <summary>
        /// As the primary key, AircraftId allows only one row per aircraft.
        /// </summary>
        [Key]
        public Guid AircraftId { get; set; }

        [Index("LogDataCloudQueueAircraft_CreatedDate")]
        public DateTime CreatedDate { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;
    }
}
