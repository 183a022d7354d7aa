/*
 * Groups position samples with the assignment and log they belong to, plus a record count, a
 * last-modified time and a flag for whether they have been drawn on screen.
 */
using System;
using System.Collections.Generic;

namespace Fentenor.Model
{
    [Serializable]
    public class HistoricalAppliedData
    {
        public Guid AssignmentDataId { get; set; }
        public Guid LogDataId { get; set; }
        public List<GPSData> GPSDataList { get; set; }
        public int RecordCount { get; set; }
        public DateTime LastModifiedDate { get; set; }
        /// <summary>
        /// Starts false for each new instance.
        /// </summary>
        public bool RenderedOnUI { get; set; } = false;
    }
}
