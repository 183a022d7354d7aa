/*
 * Describes a queued transform job for an assignment: its state, whether it belongs to a combined
 * export, a name, a warning message and timestamps.
 */
using Fentenor.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fentenor.Model
{
    [Serializable]
    public class LogDataTransformQueue
    {
        public LogDataTransformQueue()
        {

        }

        public Guid Id { get; set; } = Guid.NewGuid();
        public Guid AssignmentDataId { get; set; } = Guid.Empty;
        /// <summary>
        /// New entries start in the Export state.
        /// </summary>
        public E_TransformState TransformState { get; set; } = E_TransformState.Export;
        public bool IsCombinedExport { get; set; } = false;

        /// <summary>
        /// Name and WarningMessage are each capped at 512 characters, and both start empty.
        /// </summary>
        [StringLength(512)]
        public string Name { get; set; } = string.Empty;
        public DateTime LastSyncDate { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;

        [StringLength(512)]
        public string WarningMessage { get; set; } = string.Empty;

        /// <summary>
        /// The index on ModifiedDate supports ordering or filtering the queue by last change.
        /// </summary>
        [Index("LogDataTransformQueue_ModifiedDate")]
        public DateTime ModifiedDate { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;
        /// <summary>
        /// CreatedDate and ModifiedDate take the same shifted UTC time at creation.
        /// </summary>
        public DateTime CreatedDate { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;
    }
}
