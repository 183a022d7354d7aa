/*
 * Carries summary details for one log shown as an export choice: names, counts, last modified time
 * and a selection flag.
 */
using System;

namespace Fentenor.Model
{
    [Serializable]
    public class LogDataExportInfo
    {
        public Guid Id { get; set; }        
        public string LogDataName { get; set; }
        public int RecordCount { get; set; }        
        public DateTime LastModifiedDate { get; set; }        
        public string JobName { get; set; }      
        public int PolygonCount { get; set; }        
        public int PatternCount { get; set; }
        /// <summary>
        /// Starts unchecked, unlike LogDataExportQueue, whose flag starts checked.
        /// </summary>
        public bool CheckedForExport { get; set; } = false;
        public Guid AircraftId { get; set; } = Guid.Empty;
    }
}
