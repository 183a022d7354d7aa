/*
 * Reports upload progress for one log: database and file names, last modified time, record count
 * and percent uploaded.
 */
using System;

namespace Fentenor.Model
{
    [Serializable]
    public class LogDataUploadStatus
    {
        public Guid LogDataId { get; set; }
        public string DatabaseName { get; set; }
        public string LogFileName { get; set; }
        public DateTime LastModified { get; set; }
        public int RecordCount { get; set; }
        /// <summary>
        /// This is a whole-number percent; the class does not limit its range.
        /// </summary>
        public int UploadPercent { get; set; }
    }
}
