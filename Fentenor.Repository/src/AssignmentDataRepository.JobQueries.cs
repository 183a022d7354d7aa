/*
 * Runs read-only Entity Framework queries on DataContext for assignment records (jobs), their log
 * rows, GPS points and related ids. Every method starts from a default result (an empty list,
 * false, null, an empty string or a new object) and queries inside a try block. On any exception
 * it passes the exception text, the user name and the machine name to CaptureErrorLog and returns
 * whatever the result held at that moment. GetInactiveAssignmentDataList and
 * LoadPresetAssignmentDataById both use the same fixed record id: the first leaves that record
 * out, the second loads it. GetDailyJobList delegates each per-application lookup to
 * GetLogDataQueueByApplicationDataId.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Validation;
using System.Linq;
using Fentenor.Model;


namespace FenteNor.Repository
{
    public partial class AssignmentDataRepository : BaseRepository<FentenorDataContext>
    {
        /// <summary>
        /// Get daily job list
        /// </summary>
        public List<LogDataExportQueue> GetDailyJobList()
        {
            // If a later step throws, entries already added are kept and returned.
            var result = new List<LogDataExportQueue>();
            try
            {
                // Keeps only logs synced since local midnight (DateTime.Today) and groups them by
                // application data id; the query is not run yet.
                var groupByAppDataId = DataContext.LogDatas.Where(a => a.LastSyncDate >= DateTime.Today).GroupBy(c => c.ApplicationDataId);
                // Each group becomes its application id and latest sync time, and ToList runs the
                // query. For example, app A with logs synced today at 08:00 and 09:30 plus one
                // from yesterday yields (A, 09:30).
                var dataLogs = groupByAppDataId.Select(g => new { Id = g.Key, LastSyncDate = g.Max(x => x.LastSyncDate) }).ToList();
                // The sort runs in memory, newest sync first, so the most recently synced
                // application comes first in the result.
                var orderedLogs = dataLogs.OrderByDescending(a => a.LastSyncDate);
                if (orderedLogs != null)
                {
                    foreach (var log in orderedLogs)
                    {
                        // Applications for which the lookup returns null are skipped, so the list
                        // holds only entries that were found.
                        var logDataExport = GetLogDataQueueByApplicationDataId(log.Id, log.LastSyncDate);
                        if (logDataExport != null)
                        {
                            result.Add(logDataExport);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// load log data list by assignment data id
        /// </summary>
        public List<LogData> GetLogDataListByAssigmentDataId(Guid dataId)
        {
            var result = new List<LogData>();
            try
            {
                // Eager-loads tasks, then applications, then logs in one query, so the navigation
                // below reads data that is already loaded.
                var data = DataContext.AssignmentDatas
                    .Where(a => a.Id.Equals(dataId))
                    .Include(t => t.TaskList.Select(a => a.ApplicationList.Select(b => b.LogList)))
                    .FirstOrDefault();
                if (data != null)
                {
                    // Only the first task's first application is used. If either list is empty,
                    // First throws, the catch logs it and the empty list is returned.
                    result = data.TaskList.First().ApplicationList.First().LogList.ToList();
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            // Sorted oldest CreatedDate first; an empty list stays empty.
            return result.OrderBy(a => a.CreatedDate).ToList();
        }

        /// <summary>
        /// Load all inactive assignment data in data base
        /// </summary>
        public List<AssignmentData> GetInactiveAssignmentDataList()
        {
            var result = new List<AssignmentData>();
            try
            {
                // Every record counts as inactive here except the one with the fixed id and any
                // whose ActiveState is Selected.
                result = DataContext.AssignmentDatas.Where(a => !a.Id.Equals(new Guid("da2e2377-a0c4-450e-96f7-bf57b240d7d0")) && a.ActiveState != Fentenor.Enums.E_ActiveState.Selected).ToList();
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Load Preset Assignment data By PresetId
        /// </summary>
        public AssignmentData LoadPresetAssignmentDataById()
        {
            // This new object is returned only when the query throws; when no row matches,
            // FirstOrDefault sets data to null.
            var data = new AssignmentData();
            try
            {
                // Loads the record with the fixed id together with its tasks, applications and
                // each application's profile list.
                data = DataContext.AssignmentDatas
                    .Where(a => a.Id.Equals(new Guid("da2e2377-a0c4-450e-96f7-bf57b240d7d0")))
                    .Include(t => t.TaskList.Select(a => a.ApplicationList.Select(b => b.ApplicationDataProfileList)))
                    .FirstOrDefault();
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return data;
        }

        /// <summary>
        /// Load all assignment id list
        /// </summary>
        public List<Guid> GetAllAssignmentIdList()
        {
            var result = new List<Guid>();
            try
            {
                // Projects only the ids, so no full entities are materialized.
                result = DataContext.AssignmentDatas.Select(a => a.Id).ToList();
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Check Assignment Data already onCloud or not
        /// </summary>
        public bool JobOnCloudById(Guid dataId)
        {
            var result = false;
            try
            {
                // True only when a record with this id exists and its OnCloud flag is set; an
                // error also yields false.
                result = DataContext.AssignmentDatas.Any(a => a.Id.Equals(dataId) && a.OnCloud);
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// check if job exists according to name
        /// </summary>
        public bool GetJobExistByName(string jobName)
        {
            var result = false;
            try
            {
                // Both sides are lowered, so "Job1" and "JOB1" count as the same name.
                result = DataContext.AssignmentDatas.Any(a => a.Name.ToLower().Equals(jobName.ToLower()));
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return result;
        }



        /// <summary>
        /// Get Company Id and Aircraft Id
        /// </summary>
        public bool GetCompanyIdAndAircraftId(ref Guid companyId, ref Guid aircraftId)
        {
            // True once both lookups complete, even if either id falls back to Guid.Empty. False
            // only on an exception, and then aircraftId may already be set while companyId is not.
            var result = false;
            try
            {
                // Takes the aircraft of the most recently created aircraft assignment, or
                // Guid.Empty when the table has no rows.
                aircraftId = DataContext.AircraftAssignments.Count() > 0 ? DataContext.AircraftAssignments.OrderByDescending(a => a.CreatedDate).FirstOrDefault().AircraftId : Guid.Empty;
                // Only unlock rows with UnlockTypeId 1 are considered; the latest created one
                // wins.
                var companyUnlock = DataContext.CompanyUnlocks.Where(a => a.UnlockTypeId.Equals(1)).OrderByDescending(a => a.CreatedDate).FirstOrDefault();
                companyId = companyUnlock != null ? companyUnlock.CompanyId : Guid.Empty;
                result = true;
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return result;
        }



        /// <summary>
        /// Get External Aircraft Data By Aircraft Id
        /// </summary>
        public ExternalAircraft GetExternalAircraftDataByAircraftId(Guid aircraftId, Guid logDataId, int maxDataIndex, int recordCount, bool firstDownload)
        {
            // Stays null when the aircraft is missing or not Selected, when it has no active log,
            // or when an error occurs.
            ExternalAircraft result = null;
            try
            {
                var aircraft = DataContext.Aircrafts.Where(a => a.Id.Equals(aircraftId) && a.ActiveState == Fentenor.Enums.E_ActiveState.Selected).FirstOrDefault();
                if (aircraft != null)
                {
                    // The first active log of the aircraft supplies both the points and the
                    // LogDataId reported back.
                    var logData = DataContext.LogDatas.Where(a => a.AircraftId.Equals(aircraftId) && a.IsActive).FirstOrDefault();
                    if (logData != null)
                    {
                        var gpsDataList = new List<GPSData>();
                        if (firstDownload)
                        {
                            // On the first download, every point where Applying is set is returned
                            // in DataIndex order, and recordCount is ignored.
                            gpsDataList = DataContext.GPSDatas.Where(a => a.LogDataId == logData.Id && a.Applying).OrderBy(a => a.DataIndex).ToList();
                        }
                        else
                        {
                            // A non-empty caller log id that differs from the active log means a
                            // new log has started, so reading restarts from that log's first
                            // point, up to recordCount points.
                            if (!logDataId.Equals(Guid.Empty) && !logData.Id.Equals(logDataId))
                            {
                                gpsDataList = DataContext.GPSDatas.Where(a => a.LogDataId == logData.Id).OrderBy(a => a.DataIndex).Take(recordCount).ToList();
                            }
                            else
                            {
                                // Otherwise reading continues after maxDataIndex: with
                                // maxDataIndex 120 and recordCount 50, points from index 121 on
                                // are returned, at most 50 of them. An empty logDataId also lands
                                // here.
                                gpsDataList = DataContext.GPSDatas.Where(a => a.LogDataId == logData.Id && a.DataIndex > maxDataIndex).OrderBy(a => a.DataIndex).Take(recordCount).ToList();
                            }
                        }
                        // The object is built even when no points were found, so the caller still
                        // receives the log id and tail number with an empty list.
                        result = new ExternalAircraft
                        {
                            AircraftId = aircraftId,
                            AircraftLocationList = new List<AircraftLocation>(),
                            LogDataId = logData.Id,
                            TailNumber = aircraft.TailNumber,
                            FirstDownload = firstDownload
                        };

                        if (gpsDataList != null && gpsDataList.Count > 0)
                        {
                            foreach (var data in gpsDataList)
                            {
                                // Applying maps to SprayOn and Track maps to Heading; the other
                                // fields copy across by name.
                                var location = new AircraftLocation
                                {
                                    DataIndex = data.DataIndex,
                                    Latitude = data.Latitude,
                                    Longitude = data.Longitude,
                                    SprayOn = data.Applying,
                                    Heading = data.Track,
                                    CenterLineShift = data.CenterLineShift,
                                    HalfSwathWidth = data.HalfSwathWidth,
                                };
                                result.AircraftLocationList.Add(location);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return result;
        }

        /// <summary>
        /// Get File Name By Log Data Id
        /// </summary>
        public string GetFileNameByLogDataId(Guid logDataId)
        {
            // Stays empty when the log or its assignment is not found, or when the requested log
            // is never numbered.
            string result = string.Empty;
            try
            {
                var logData = DataContext.LogDatas.Where(a => a.Id.Equals(logDataId)).FirstOrDefault();
                if (logData != null)
                {
                    // Matches the assignment whose first task's first application has this log's
                    // application data id.
                    var assignment = DataContext.AssignmentDatas.Where(a => a.TaskList.FirstOrDefault().ApplicationList.FirstOrDefault().Id.Equals(logData.ApplicationDataId)).FirstOrDefault();
                    if (assignment != null)
                    {
                        // All logs of the same application, ordered by LastModified, so the
                        // numbering follows modification order.
                        var logList = DataContext.LogDatas.Where(a => a.ApplicationDataId.Equals(logData.ApplicationDataId)).OrderBy(a => a.LastModified).ToList();
                        if (logList != null && logList.Count > 0)
                        {
                            int logIndex = 0;
                            string logSubfix = string.Empty;
                            foreach (var log in logList)
                            {
                                // Logs with LastSyncIndex 0 are skipped and take no number; if the
                                // requested log is one of them, the result stays empty.
                                if (log.LastSyncIndex > 0)
                                {
                                    // The date suffix comes from each log's LastModified, so the
                                    // counter is set to zero whenever the day changes.
                                    if (!logSubfix.Equals(log.LastModified.ToString("yyMMdd")))
                                    {
                                        logIndex = 0;
                                        logSubfix = log.LastModified.ToString("yyMMdd");
                                    }
                                    if (log.Id.Equals(logDataId))
                                    {
                                        // Two synced logs on the same day get suffixes _0 and _1,
                                        // and the first synced log of the next day starts again at
                                        // _0. The assignment name passes through
                                        // NoExtensionFalconJob first.
                                        result = string.Format("{0}-Log_{1}_{2}", assignment.Name.NoExtensionFalconJob(), logSubfix, logIndex);
                                        break;
                                    }
                                    // Only logs that passed the LastSyncIndex check advance the
                                    // counter.
                                    logIndex++;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Load All Log Data List For Export
        /// </summary>
        public List<Guid> GetAllLogDataListForExport(List<Guid> exclusionIdList)
        {
            var result = new List<Guid>();
            try
            {
                // The window starts seven days before the current UTC time shifted by
                // CurrentStatus.UTCOffset.
                var startDate = (DateTime.UtcNow + CurrentStatus.UTCOffset).AddDays(-7);
                // Selects finished logs: not active, at least one index saved, every saved index
                // also synced, and synced inside the window.
                var logList = DataContext.LogDatas.Where(
                    a => a.IsActive.Equals(false) &&
                         a.LastSaveIndex.Equals(a.LastSyncIndex) && a.LastSaveIndex > 0 &&
                         a.LastSyncDate >= startDate
                         ).Select(a => a.Id).ToList();
                if (logList != null && logList.Count > 0)
                {
                    foreach (var logdataId in logList)
                    {
                        // Ids in exclusionIdList are removed in memory, with a linear Contains
                        // search for each candidate.
                        if (!exclusionIdList.Contains(logdataId))
                        {
                            result.Add(logdataId);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return result;
        }
    }
}
