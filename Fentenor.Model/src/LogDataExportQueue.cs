/*
 * Describes an assignment queued for export, with an optional new name.
 */
using System;

namespace Fentenor.Model
{
    [Serializable]
    public class LogDataExportQueue
    {
        public Guid AssignmentDataId { get; set; }
        public string DataName { get; set; }
        public string NewDataName { get; set; } = string.Empty;
        public DateTime LastModifiedDate { get; set; }
        /// <summary>
        /// Starts checked.
        /// </summary>
        public bool CheckedForExport { get; set; } = true;
    }
}
