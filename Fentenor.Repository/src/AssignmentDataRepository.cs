/*
 * Reads assignment, log, GPS, job and device-log records through the Entity Framework data context
 * to answer lookups that feed a log transform and export process. Every method wraps its query in
 * try/catch, passes any exception to CaptureErrorLog under CODE_FILE, and then returns a default
 * such as Guid.Empty, false, 0, -1, an empty string, an empty list or null. Several methods first
 * call Load or ToList on whole sets, so that the context already tracks the entities reached
 * through the chain from ApplicationData to TaskData to AssignmentData. IsReadyForTransform can
 * also change the queue entry it is given. The two private loaders join against an in-memory list
 * built with EntityFramework.MemoryJoin.
 */
using EntityFramework.MemoryJoin;
using Newtonsoft.Json;
using Fentenor.Model;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace FenteNor.Repository
{
    public partial class AssignmentDataRepository : BaseRepository<FentenorDataContext>
    {
        /// <summary>
        /// Passed as the first argument to CaptureErrorLog in every catch block, so each logged
        /// error names this repository.
        /// </summary>
        private const string CODE_FILE = "AssignmentDataRepository";

        /// <summary>
        /// Returns the id of the assignment that owns the task of the given application data. It
        /// returns Guid.Empty if no such application data exists or the lookup throws.
        /// </summary>
        public Guid GetAssignmentDataIdByApplicationDataId(Guid applicationDataId)
        {
            Guid assignmentDataId = Guid.Empty;
            try
            {
                // Loads every assignment and task row into the context, so that the navigation
                // chain used below can be filled from entities the context is already tracking.
                DataContext.AssignmentDatas.Load();
                DataContext.TaskDatas.Load();
                var applicationData = DataContext.ApplicationDatas.Where(a => a.Id.Equals(applicationDataId)).FirstOrDefault();
                if (applicationData != null)
                {
                    // If TaskData or AssignmentData is null, the resulting exception is caught and
                    // logged, and the method returns Guid.Empty.
                    assignmentDataId = applicationData.TaskData.AssignmentData.Id;
                }
            }
            catch (Exception exc)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, exc.ToString());
            }
            return assignmentDataId;
        }

        /// <summary>
        /// For a combined export, the queue Id is passed on as an application data id. Otherwise it
        /// is looked up as a LogData id. Example: with processThreshold 30 and LastSyncDate 45
        /// minutes ago, 45 &gt;= 30 gives true.
        /// </summary>
        public bool IsReadyForTransform(LogDataTransformQueue transformQueue, double processThreshold, 
            string caller)
        {
            bool ret = false;
            try
            {
                LogDataExportQueue exportQueue = null;
                // Uses local time, not UTC, against the stored LastSyncDate.
                TimeSpan ts = DateTime.Now - transformQueue.LastSyncDate;
                if (transformQueue.IsCombinedExport)
                {
                    if (ts.TotalMinutes >= processThreshold)
                    {
                        ret = true;
                    }

                    // The export queue is only looked up while the entry has no assignment yet,
                    // and its data is used to fill in the name and assignment below.
                    if (transformQueue.AssignmentDataId.Equals(Guid.Empty))
                    {
                        exportQueue = GetLogDataQueueByApplicationDataId(transformQueue.Id, transformQueue.LastSyncDate);
                    }
                }
                else
                {
                    var logData = DataContext.LogDatas.Where(a => a.Id.Equals(transformQueue.Id)).FirstOrDefault();
                    if (logData != null)
                    {
                        if (transformQueue.AssignmentDataId.Equals(Guid.Empty))
                        {
                            exportQueue = GetLogDataQueueByApplicationDataId(logData.ApplicationDataId, transformQueue.LastSyncDate);
                        }

                        // An inactive log is ready at once. An active log waits until its own
                        // LastSyncDate, not the queue's, is processThreshold minutes old.
                        if (logData.IsActive == false)
                        {
                            ret = true;
                        }
                        else
                        {
                            ts = DateTime.Now - logData.LastSyncDate;
                            if (ts.TotalMinutes >= processThreshold)
                            {
                                ret = true;
                            }
                        }
                    }
                }

                if (exportQueue != null)
                {
                    string dataName = exportQueue.DataName;
                    // The search ignores case because the name is lowered first. Example: "Field A
                    // Deleted 2" gives index 8, and the name becomes "Field A". A name that starts
                    // with "deleted" (index 0) is kept whole because the test is > 0.
                    var itemIndex = exportQueue.DataName.ToLower().IndexOf("deleted");
                    if (itemIndex > 0)
                    {
                        dataName = exportQueue.DataName.Substring(0, itemIndex).Trim();
                    }
                    // The caller's queue object is changed here whatever value ret ends up with.
                    transformQueue.Name = dataName;
                    transformQueue.AssignmentDataId = exportQueue.AssignmentDataId;
                }
            }
            catch (Exception exc)
            {
                // If an exception happens after ret was set to true, the method still returns
                // true.
                CaptureErrorLog(CODE_FILE, caller, Environment.MachineName, exc.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Selects logs whose saved index equals their synced index, whose saved index is above 1,
        /// and that were synced within the last two days. The result is an empty list if none match
        /// or the query fails.
        /// </summary>
        public List<LogData> GetLogDataListForTransform()
        {
            List<LogData> logDataList = new List<LogData>();
            try
            {
                // The cutoff is UtcNow shifted by CurrentStatus.UTCOffset, minus two days.
                // Example: UtcNow 12:00 with an offset of +2h gives 14:00 two days earlier.
                DateTime startDate = (DateTime.UtcNow + CurrentStatus.UTCOffset).AddDays(-2);
                List<LogData> lList = DataContext.LogDatas.Where(a => a.LastSaveIndex.Equals(a.LastSyncIndex) &&
                    a.LastSaveIndex > 1 && a.LastSyncDate >= startDate).ToList();
                if (lList != null && lList.Count > 0)
                {
                    logDataList.AddRange(lList);
                }
            }
            catch (Exception exc)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, exc.ToString());
            }
            return logDataList;
        }

        /// <summary>
        /// Returns the most recently synced active log for this aircraft, limited to assignments
        /// linked to the aircraft, or Guid.Empty. As a side effect it sets aircraft.ActiveJob.
        /// </summary>
        public Guid GetActiveDataByAircraft(Aircraft aircraft)
        {
            Guid logDataId = Guid.Empty;
            try
            {
                var aircrafAssignments = DataContext.AircraftAssignments.Where(a => a.AircraftId.Equals(aircraft.Id)).ToList();
                if (aircrafAssignments != null && aircrafAssignments.Count > 0)
                {
                    // The id list goes into a Contains call inside the query, so it is compared
                    // against the task's AssignmentDataId in the database.
                    var assignmentDataIdList = aircrafAssignments.Select(a => a.AssignmentDataId).ToList();
                    var logData = DataContext.LogDatas.Where(a => a.IsActive && a.AircraftId.Equals(aircraft.Id) &&
                        assignmentDataIdList.Contains(a.ApplicationData.TaskData.AssignmentDataId)).OrderByDescending(a => a.LastSyncDate).FirstOrDefault();
                    if (logData != null)
                    {
                        // ActiveJob is only assigned when a matching log exists; otherwise the
                        // aircraft keeps its previous value.
                        aircraft.ActiveJob = GetActiveJobByAppId(logData.ApplicationDataId, assignmentDataIdList);
                        logDataId = logData.Id;
                    }
                }
            }
            catch (Exception exc)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, exc.ToString());
            }
            return logDataId;
        }

        /// <summary>
        /// Resolves the Job that belongs to an application data row by following its task to the
        /// assignment and then to JobId. It returns null when any step finds nothing.
        /// </summary>
        public Job GetActiveJobByAppId(Guid appId, List<Guid> idList)
        {
            Job job = null;
            try
            {
                // Both queries only pull the listed assignments and their tasks into the context,
                // so the navigation on appData can resolve. The list from the first query is
                // discarded.
                DataContext.AssignmentDatas.Where(a => idList.Contains(a.Id)).ToList();
                DataContext.TaskDatas.Where(a => idList.Contains(a.AssignmentDataId)).Load();
                var appData = DataContext.ApplicationDatas.Where(a => a.Id.Equals(appId)).FirstOrDefault();
                if (appData != null)
                {
                    var assignmentData = appData.TaskData.AssignmentData;
                    var dataJob = DataContext.Jobs.Where(a => a.Id.Equals(assignmentData.JobId)).FirstOrDefault();
                    if (dataJob != null)
                    {
                        job = dataJob;
                    }
                }
            }
            catch (Exception exc)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, exc.ToString());
            }
            return job;
        }

        /// <summary>
        /// Returns the DataIndex of the most recently created GPS row for the log, chosen by
        /// CreatedDate rather than by the largest index. It returns 0 when the log has no GPS rows.
        /// </summary>
        public int GetMaxGPSDataIndexByLogDataId(Guid logDataId, string caller)
        {
            int index = 0;
            try
            {
                // The Any check and the ordered query are two separate round trips to the
                // database.
                var exist = DataContext.GPSDatas.Any(a => a.LogDataId.Equals(logDataId));
                if (exist)
                {
                    var gpsData = DataContext.GPSDatas.Where(a => a.LogDataId.Equals(logDataId)).OrderByDescending(a => a.CreatedDate).Take(1).FirstOrDefault();
                    if (gpsData != null)
                    {
                        index = gpsData.DataIndex;
                    }
                }
            }
            catch (Exception exc)
            {
                CaptureErrorLog(CODE_FILE, caller, Environment.MachineName, exc.ToString());
            }
            return index;
        }

        /// <summary>
        /// Returns the name of the log's application data, cut before "deleted" by the same rule
        /// used in IsReadyForTransform. It returns an empty string when the log or the application
        /// data is missing.
        /// </summary>
        public string GetJobNameByLogDataId(Guid logDataId, string caller)
        {
            string name = string.Empty;
            try
            {
                var logData = DataContext.LogDatas.Where(a => a.Id.Equals(logDataId)).FirstOrDefault();
                if (logData != null)
                {
                    var appData = DataContext.ApplicationDatas.Where(a => a.Id.Equals(logData.ApplicationDataId)).FirstOrDefault();
                    if (appData != null)
                    {
                        name = appData.Name;
                        var itemIndex = appData.Name.ToLower().IndexOf("deleted");
                        if (itemIndex > 0)
                        {
                            name = appData.Name.Substring(0, itemIndex).Trim();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                CaptureErrorLog(CODE_FILE, caller, Environment.MachineName, exc.ToString());
            }
            return name;
        }

        /// <summary>
        /// Returns -1 when the log is not found or the query fails; otherwise it returns the stored
        /// LastSyncIndex.
        /// </summary>
        public int GetLastSyncIndexById(Guid logDataId)
        {
            int index = -1;
            try
            {
                var logData = DataContext.LogDatas.Where(a => a.Id.Equals(logDataId)).FirstOrDefault();
                if (logData != null)
                {
                    index = logData.LastSyncIndex;
                }
            }
            catch (Exception exc)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, exc.ToString());
            }
            return index;
        }

        /// <summary>
        /// Joins MicronairLogDatas with a one-element in-memory list holding the log id. It
        /// projects to an anonymous type and then builds new MicronairLogData objects in memory, so
        /// the results are not instances returned by the context.
        /// </summary>
        private List<MicronairLogData> LoadMicronairLogData(Guid logDataId)
        {
            List<MicronairLogData> dataList = new List<MicronairLogData>();
            try
            {
                var idList = new[] { new { LogDataId = logDataId } };
                var queryList = DataContext.FromLocalList(idList);
                dataList = DataContext.MicronairLogDatas.Join(queryList, p => new { p.LogDataId }, q => new { q.LogDataId },
                    (p, q) => new { p.CreatedDate, p.DataIndex, p.Id, p.LogDataId, p.SerializedData }).ToList()
                    .Select(p => new MicronairLogData
                    {
                        CreatedDate = p.CreatedDate,
                        DataIndex = p.DataIndex,
                        Id = p.Id,
                        LogDataId = p.LogDataId,
                        SerializedData = p.SerializedData
                    }).ToList();
            }
            catch (Exception exc)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, exc.ToString());
            }
            // Sorting by DataIndex happens in memory. On failure the empty starting list is
            // returned.
            return dataList.OrderBy(a => a.DataIndex).ToList();
        }

        /// <summary>
        /// Works the same way as LoadMicronairLogData, but reads AIMMSLogDatas and returns the rows
        /// sorted by DataIndex.
        /// </summary>
        private List<AIMMSLogData> LoadAIMMSLogData(Guid logDataId)
        {
            List<AIMMSLogData> dataList = new List<AIMMSLogData>();
            try
            {
                var idList = new[] { new { LogDataId = logDataId } };
                var queryList = DataContext.FromLocalList(idList);
                dataList = DataContext.AIMMSLogDatas.Join(queryList, p => new { p.LogDataId }, q => new { q.LogDataId },
                    (p, q) => new { p.CreatedDate, p.DataIndex, p.Id, p.LogDataId, p.SerializedData }).ToList()
                    .Select(p => new AIMMSLogData
                    {
                        CreatedDate = p.CreatedDate,
                        DataIndex = p.DataIndex,
                        Id = p.Id,
                        LogDataId = p.LogDataId,
                        SerializedData = p.SerializedData
                    }).ToList();
            }
            catch (Exception exc)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, exc.ToString());
            }
            return dataList.OrderBy(a => a.DataIndex).ToList();
        }
    }
}
