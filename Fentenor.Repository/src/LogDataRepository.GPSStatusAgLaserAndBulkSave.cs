/*
 * Reads the GPS status rows and laser height rows that belong to one log, and bulk-saves a log's
 * data. Both loaders use the same steps. They join the table against a one-row in-memory list,
 * fetch only the listed columns, and build fresh entity objects in memory. They then return those
 * objects sorted by DataIndex. The save method runs three steps in order, and each step runs only
 * if the one before it returned true: insert the log data, insert the LogData row tied to the
 * application, then record the last saved index.
 */
using Fentenor.Enums;
using Fentenor.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using EntityFramework.MemoryJoin;

namespace FenteNor.Repository
{
    public partial class LogDataRepository : BaseLogDataRepository
    {
        #region Methods
        private List<GPSStatusData> LoadGPSStatusData(Guid logDataId)
        {
            List<GPSStatusData> result = new List<GPSStatusData>();
            try
            {
                // Wraps the single id in a one-row array so FromLocalList can supply it to the
                // join, which keeps only rows whose LogDataId equals logDataId.
                var logData = new[] { new { LogDataId = logDataId } };
                // The first ToList runs the query with just these columns, and the Select after it
                // copies each anonymous row into a new GPSStatusData in memory.
                result = DataContext.GPSStatusDatas
                                    .Join(
                                        DataContext.FromLocalList(logData),
                                        p => p.LogDataId,
                                        q => q.LogDataId,
                                        (p, q) => new
                                        {
                                            p.AIMMSGPS,
                                            p.AIMMSNav,
                                            p.AIMMSSv,
                                            p.DGPS,
                                            p.GDOP,
                                            p.Satellites,
                                            p.Id,
                                            p.DataIndex,
                                            p.LogDataId
                                        }).ToList()
                                        .Select(p => new GPSStatusData
                                        {
                                            AIMMSGPS = p.AIMMSGPS,
                                            AIMMSNav = p.AIMMSNav,
                                            AIMMSSv = p.AIMMSSv,
                                            DGPS = p.DGPS,
                                            GDOP = p.GDOP,
                                            Satellites = p.Satellites,
                                            Id = p.Id,
                                            DataIndex = p.DataIndex,
                                            LogDataId = p.LogDataId
                                        }).ToList();
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, so the caller gets the empty list from the
                // start of the method, the same result as a log with no rows.
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            // Sorting happens in memory after loading, so rows stored with DataIndex 3, 1, 2 come
            // back as 1, 2, 3.
            return result.OrderBy(a => a.DataIndex).ToList();
        }

        private List<AgLaserLogData> LoadAgLaserLogData(Guid logDataId)
        {
            List<AgLaserLogData> result = new List<AgLaserLogData>();
            try
            {
                // Same one-row join input as the GPS loader, here filtering AgLaserLogDatas by
                // logDataId.
                var logData = new[] { new { LogDataId = logDataId } };
                result = DataContext.AgLaserLogDatas
                                    .Join(
                                        DataContext.FromLocalList(logData),
                                        p => p.LogDataId,
                                        q => q.LogDataId,
                                        (p, q) => new
                                        {
                                            p.HeighAGL,
                                            p.Id,
                                            p.DataIndex,
                                            p.LogDataId
                                        }).ToList()
                                        .Select(p => new AgLaserLogData
                                        {
                                            HeighAGL = p.HeighAGL,
                                            Id = p.Id,
                                            DataIndex = p.DataIndex,
                                            LogDataId = p.LogDataId
                                        }).ToList();
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return result.OrderBy(a => a.DataIndex).ToList();
        }

        /// <summary>
        /// Returns false without saving anything when GPSDataList is empty.
        /// </summary>
        private bool ExecuteBulkDataSave(LogData logData, Guid applicationDataId)
        {
            var result = false;
            try
            {
                // A null GPSDataList throws here, and the catch below turns that into a false
                // result.
                if (logData.GPSDataList.Count > 0)
                {
                    // Pairs the name LogDataId with this log's id as text and passes the pair to
                    // BulkInsertLogDataProcess.
                    var logIdMapping = new Dictionary<string, string>();
                    logIdMapping.Add("LogDataId", logData.Id.ToString());
                    result = new FentenorLogDataContext(ConnectionString)
                                    .BulkInsertLogDataProcess(logData, logIdMapping, false, out bool isMicronair);

                    var lstLog = new List<LogData> { logData };
                    var logApplicationMapping = new Dictionary<string, string>();
                    logApplicationMapping.Add("ApplicationDataId", applicationDataId.ToString());
                    // The LogData row is inserted only when a row with this id does not already
                    // exist, so saving an existing log again adds no duplicate and leaves result
                    // true.
                    if (result && !LogDataExistById(logData.Id))
                        result = new FentenorLogDataContext(ConnectionString).BulkInsert(lstLog.ToArray(), logApplicationMapping, false);

                    if (result)
                        result = SaveLastSaveIndex(logData.Id, (logData.GPSDataList.LastOrDefault()?.DataIndex).GetValueOrDefault());
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return result;
        }
        #endregion

        #region Internal Classes
        /// <summary>
        /// Carries one log setting profile row: its profile type, serialized payload, legacy flag,
        /// position and owning log id.
        /// </summary>
        public class LogSettingProfileDto
        {
            public bool IsLegacyData { get; set; }
            public E_LogSettingProfileType ProfileType { get; set; }
            public string SerializedData { get; set; }
            public Guid Id { get; set; }
            public int DataIndex { get; set; }
            public Guid LogDataId { get; set; }
        }
        #endregion
    }
}
