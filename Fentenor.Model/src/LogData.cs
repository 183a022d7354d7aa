/*
 * Describes one log: its sync and save positions, one list per kind of recorded data, the owning
 * application record, and aircraft and company ids. It also carries fields marked NotMapped that
 * are kept only in memory and serialization. SingleValueData holds liquid and dry area totals for
 * a log.
 */
using Newtonsoft.Json;
using Fentenor.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fentenor.Model
{
    [Serializable]
    public class LogData : BaseObjectNonActive
    {
        /// <summary>
        /// LastSyncIndex and LastSaveIndex are separate positions, so sync and save progress can
        /// differ.
        /// </summary>
        public int LastSyncIndex { get; set; }
        public int LastSaveIndex { get; set; }
        public bool IsActive { get; set; }
        /// <summary>
        /// These lists have no initializers and start null until assigned or loaded.
        /// </summary>
        public List<GPSData> GPSDataList { get; set; }
        public List<FlowTargetData> FlowTargetDataList { get; set; }
        public List<FlowAppliedData> FlowAppliedDataList { get; set; }
        public List<SwathData> SwathDataList { get; set; }
        public List<LogSettingProfile> LogSettingProfileList { get; set; }
        public List<MicronairLogData> MicronairDataList { get; set; }
        public List<DryFlowData> DryFlowDataDataList { get; set; }
        public List<GPSStatusData> GPSStatusDataList { get; set; }
        public List<AgLaserLogData> AgLaserLogDataList { get; set; }
        public List<AIMMSLogData> AIMMSLogDataList { get; set; }
        public List<BoomPressureData> BoomPressureDataDataList { get; set; }

        public Guid ApplicationDataId { get; set; }
        /// <summary>
        /// IsReference and loop handling stop serialization from cycling between the application
        /// record and its logs.
        /// </summary>
        [JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Ignore, IsReference = true)]
        public ApplicationData ApplicationData { get; set; }

        /// <summary>
        /// Set at creation to UTC shifted by CurrentStatus.UTCOffset.
        /// </summary>
        public DateTime LastSyncDate { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;
        public Guid AircraftId { get; set; } = Guid.Empty;
        public Guid CompanyId { get; set; } = Guid.Empty;

        /// <summary>
        /// NotMapped keeps this property out of the database mapping, as it does for the two
        /// properties below.
        /// </summary>
        [NotMapped]
        public Guid AccessId { get; set; } = Guid.Empty;

        [NotMapped]
        public E_ActiveState JobActiveState { get; set; } = E_ActiveState.Inactive;

        [NotMapped]
        public Guid AssignmentDataId { get; set; } = Guid.Empty;
    }

    /// <summary>
    /// Both area totals start at zero, and ModifiedDate is stamped at creation.
    /// </summary>
    [Serializable]
    public class SingleValueData
    {
        public Guid ApplicationDataId { get; set; }
        public Guid LogDataId { get; set; }
        public double LogAreaLiquid { get; set; } = 0;
        public double LogAreaDry { get; set; } = 0;
        public DateTime ModifiedDate { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;
    }
}
