/*
 * Records one combined export: the assignment, the aircraft, the output file name and the
 * transform and creation times.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Fentenor.Model
{
    [Serializable]
    public class LogDataCombinedExport
    {
        public LogDataCombinedExport()
        {

        }

        public Guid Id { get; set; } = Guid.NewGuid();
        public Guid AssignmentDataId { get; set; } = Guid.Empty;
        public Guid AircraftId { get; set; } = Guid.Empty;

        /// <summary>
        /// The length attribute caps the file name at 512 characters.
        /// </summary>
        [StringLength(512)]
        public string LogFileName { get; set; } = string.Empty;
        /// <summary>
        /// TransformDate and CreatedDate both take the shifted UTC time when the object is created.
        /// </summary>
        public DateTime TransformDate { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;
        public DateTime CreatedDate { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;
        
    }
}
