/*
 * Holds the flags and two timestamps that track an application offset in progress: cancellation,
 * wind analysis failure, a loaded-offset warning, waiting for confirmation and painting before
 * apply.
 */
using System;

namespace Fentenor.Model
{
    /// <summary>
    /// Container class for application offset status
    /// </summary>
    public class ApplicationOffsetStatus : BaseObjectNonActive
    {
        public bool Cancelled { get; set; } = false;
        /// <summary>
        /// Both times start at creation, as UTC shifted by CurrentStatus.UTCOffset.
        /// </summary>
        public DateTime CancelledTime { get; set; } = (DateTime.UtcNow + CurrentStatus.UTCOffset);
        public bool ShowLoadedOffsetWarning { get; set; } = false;
        public bool WindAnalysisFailed { get; set; } = false;
        public DateTime WindAnalysisFailedTime { get; set; } = (DateTime.UtcNow + CurrentStatus.UTCOffset);
        public bool WaitingForConfirmation { get; set; } = false;
        public bool PaintBeforeApply { get; set; } = false;
    }
}
