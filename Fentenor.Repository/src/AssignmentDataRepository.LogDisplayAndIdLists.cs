/*
 * Builds lists from the local data context: display rows for an aircraft's logs, assignment names
 * and Ids, the active log's Id and sync index, and typed log records. Most methods query
 * DataContext directly with LINQ. GetExportDataList and GetActiveLogDataIdByAircraft first take an
 * aircraft's downloaded assignment Ids from GetAssignmentDataIdList. GetDataListByLogDataId picks
 * a loader by profile type, turns its output into JSON and reads that back as List<T>. Each method
 * catches exceptions inside its try, passes them to CaptureErrorLog and returns the value built so
 * far, usually an empty list, Guid.Empty or -1.
 */
using Newtonsoft.Json;
using Fentenor.Enums;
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
        /// Merges two sources into one list ordered by upload date. The first source is a named row
        /// for each synced LogData of the aircraft. The second is each AircraftLog whose route is
        /// "CombinedLogData". Guid.Empty yields an empty list.
        /// </summary>
        public List<AircraftLogDisplay> GetAircraftLogDisplayList(Guid aircraftId)
        {
            List<AircraftLogDisplay> listResult = new List<AircraftLogDisplay>();
            try
            {
                List<AircraftLogDisplay> tmpList = new List<AircraftLogDisplay>();

                // These queries run even for Guid.Empty, but their results are only used inside
                // the guard below.
                List<LogData> logDataList = DataContext.LogDatas.Where(a => a.AircraftId.Equals(aircraftId)).ToList();
                List<Guid> applicationIdList = logDataList.Select(a => a.ApplicationDataId).Distinct().ToList();

                // Job names are resolved in memory from this list, so each log costs no extra
                // query.
                List<ApplicationData> applicationDataList = DataContext.ApplicationDatas.Where(a => applicationIdList.Contains(a.Id)).ToList();

                if (!aircraftId.Equals(Guid.Empty))
                {
                    // Ascending LastModified order is what makes the per-day counter below count
                    // upward in time.
                    List<LogData> logDataOrderedUploadedDateList = logDataList.OrderBy(a => a.LastModified).ToList();
                    if (logDataOrderedUploadedDateList != null && logDataOrderedUploadedDateList.Count > 0)
                    {
                        // nameIndex numbers logs that follow one another with the same job name
                        // and the same yyMMdd date of LastModified. It resets to 0 when either one
                        // changes.
                        int nameIndex = 0;
                        string lastModifierDate = string.Empty;
                        string logName = string.Empty;
                        using (List<LogData>.Enumerator logDtEn = logDataOrderedUploadedDateList.GetEnumerator())
                        {
                            while (logDtEn.MoveNext())
                            {
                                LogData logData = logDtEn.Current;
                                // Logs with LastSyncIndex 0 or below are skipped and get no
                                // display row.
                                if (logData.LastSyncIndex > 0)
                                {
                                    string jobName = applicationDataList.Where(a => a.Id.Equals(logData.ApplicationDataId)).FirstOrDefault().Name;
                                    if (!String.IsNullOrEmpty(jobName))
                                    {
                                        // Example: logs for job A, A, B on day D give indexes 0
                                        // and 1 for A, then 0 for B. A later A on the same day
                                        // starts again at 0, because only consecutive entries are
                                        // counted.
                                        if (!jobName.Equals(logName))
                                        {
                                            nameIndex = 0;
                                            logName = jobName;
                                        }
                                        // lastModifierDate starts empty, so the first log always
                                        // resets the index and sets the date.
                                        if (!lastModifierDate.Equals(logData.LastModified.ToString("yyMMdd")))
                                        {
                                            nameIndex = 0;
                                            lastModifierDate = logData.LastModified.ToString("yyMMdd");
                                        }
                                        // The name is built from LastModified, but UploadedDate
                                        // comes from LastSyncDate. The final ordering therefore
                                        // follows sync time, not the time used in the name.
                                        tmpList.Add(new AircraftLogDisplay
                                        {
                                            Id = logData.Id,
                                            AircraftId = aircraftId,
                                            LogFileName = $"{jobName.NoExtensionFalconJob()}-Log_{lastModifierDate}_{nameIndex}",
                                            UploadedDate = logData.LastSyncDate,
                                            LogDataId = logData.Id,
                                            IsFalcon = true
                                        });
                                        // The index goes up only after a row is added, so the
                                        // first log of a run gets suffix 0.
                                        nameIndex++;
                                    }
                                }
                            }
                        }
                    }

                    // Only rows with this exact route string are included. These are the only rows
                    // that set JobCompleted, which is true when ActiveState is Completed.
                    List<AircraftLog> airacraftLogList = DataContext.AircraftLogs.Where(a => a.AircraftId.Equals(aircraftId) && a.AircraftRoute.Equals("CombinedLogData")).ToList();
                    if (airacraftLogList != null && airacraftLogList.Count > 0)
                    {
                        foreach (AircraftLog item in airacraftLogList)
                        {
                            tmpList.Add(new AircraftLogDisplay
                            {
                                Id = item.Id,
                                AircraftId = aircraftId,
                                LogFileName = item.LogFileName,
                                UploadedDate = item.UploadedDate,
                                LogDataId = item.Id,
                                IsFalcon = true,
                                JobCompleted = item.ActiveState == E_ActiveState.Completed
                            });
                        }
                    }
                }

                if (tmpList.Count > 0)
                {
                    // Sorting by UploadedDate interleaves both sources. OrderBy is stable, so rows
                    // with equal dates keep the order in which they were added.
                    foreach (AircraftLogDisplay item in tmpList.OrderBy(a => a.UploadedDate).ToList())
                    {
                        listResult.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return listResult;
        }

        /// <summary>
        /// Returns the names of assignments that have at least one synced log, sorted by name.
        /// Guid.Empty selects every Inactive or Completed assignment. Any other Id selects the
        /// assignments downloaded to that aircraft.
        /// </summary>
        public List<string> GetExportDataList(Guid aircraftId)
        {
            List<string> result = new List<string>();
            try
            {
                List<AssignmentData> aList = new List<AssignmentData>();

                // Loading assignments with tasks, all applications and all logs into the context
                // fills in the navigation collections walked below: TaskList, ApplicationList and
                // LogList.
                DataContext.AssignmentDatas.Include(a => a.TaskList).Load();
                DataContext.ApplicationDatas.Load();
                DataContext.LogDatas.Load();

                if (aircraftId.Equals(Guid.Empty))
                {
                    aList = DataContext.AssignmentDatas.Where(a => a.ActiveState == E_ActiveState.Inactive || a.ActiveState == E_ActiveState.Completed).ToList();
                }
                else
                {
                    List<Guid> atmpIdList = GetAssignmentDataIdList(aircraftId);
                    // With no downloaded assignments aList stays empty, and the result is an empty
                    // list.
                    if (atmpIdList != null && atmpIdList.Count > 0)
                    {
                        aList = DataContext.AssignmentDatas.Where(a => atmpIdList.Contains(a.Id)).ToList();
                    }
                }

                foreach (AssignmentData item in aList)
                {
                    if (item.TaskList.Count > 0)
                    {
                        // Only the first task, and below only its first application, are checked.
                        // Logs under later tasks or applications do not make an assignment count.
                        TaskData taskData = item.TaskList.FirstOrDefault();

                        ApplicationData applcationData = taskData.ApplicationList.FirstOrDefault();
                        if (applcationData == null)
                        {
                            continue;
                        }

                        foreach (LogData logData in applcationData.LogList)
                        {
                            if (logData == null)
                            {
                                continue;
                            }

                            // The break adds each assignment name at most once, however many of
                            // its logs are synced.
                            if (logData.LastSyncIndex > 0)
                            {
                                result.Add(item.Name);
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            // Sorting happens after the catch, so a partial list built before an exception is
            // still returned in order.
            return result.OrderBy(a => a).ToList();
        }

        /// <summary>
        /// With includePreset, returns the names of every assignment that is not Completed, ordered
        /// by CreatedBy descending. Without it, returns only Inactive assignments, leaves out one
        /// fixed Id and orders by CreatedDate descending.
        /// </summary>
        public List<string> GetLocalAssignmentDataList(bool includePreset, E_FlowMode flowmode, E_FlowType flowtype)
        {
            List<string> result = new List<string>();
            try
            {
                if (includePreset)
                {
                    result = DataContext.AssignmentDatas.Where(a => a.ActiveState != E_ActiveState.Completed).OrderByDescending(a => a.CreatedBy).Select(a => a.Name).ToList();
                }
                else
                {
                    result = DataContext.AssignmentDatas.Where(a => !a.Id.Equals(new Guid("da2e2377-a0c4-450e-96f7-bf57b240d7d0")) && a.ActiveState == E_ActiveState.Inactive)
                                            .OrderByDescending(a => a.CreatedDate).Select(a => a.Name).ToList();
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Uses the same two filters and orderings as GetLocalAssignmentDataList but returns the
        /// entities, so the two methods must be changed together to stay consistent.
        /// </summary>
        public List<AssignmentData> GetLocalAssignmentDatas(bool includePreset, E_FlowMode flowmode, E_FlowType flowtype)
        {
            List<AssignmentData> result = new List<AssignmentData>();
            try
            {
                if (includePreset)
                {
                    result = DataContext.AssignmentDatas.Where(a => a.ActiveState != E_ActiveState.Completed).OrderByDescending(a => a.CreatedBy).ToList();
                }
                else
                {
                    result = DataContext.AssignmentDatas.Where(a => !a.Id.Equals(new Guid("da2e2377-a0c4-450e-96f7-bf57b240d7d0")) && a.ActiveState == E_ActiveState.Inactive).OrderByDescending(a => a.CreatedDate).ToList();
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Returns the Id of an active log for this aircraft, but only if the log's assignment has
        /// been downloaded to it. It returns Guid.Empty when there is no downloaded assignment, no
        /// matching log, or an error.
        /// </summary>
        public Guid GetActiveLogDataIdByAircraft(Guid aircraftId)
        {
            Guid newActiveLogDataId = Guid.Empty;
            try
            {
                List<Guid> assignmentDataIdList = GetAssignmentDataIdList(aircraftId);
                if (assignmentDataIdList != null && assignmentDataIdList.Count > 0)
                {
                    // The navigation chain ApplicationData.TaskData.AssignmentDataId becomes joins
                    // inside the query, so no entities need to be loaded first.
                    LogData logData = DataContext.LogDatas.Where
                       (a => a.IsActive && a.AircraftId.Equals(aircraftId) && assignmentDataIdList.Contains(a.ApplicationData.TaskData.AssignmentDataId)).FirstOrDefault();

                    if (logData != null)
                    {
                        newActiveLogDataId = logData.Id;
                    }
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return newActiveLogDataId;
        }
        /// <summary>
        /// Reads the assignment Ids of the aircraft's AircraftAssignments rows that are marked
        /// Downloaded. Non-downloaded rows are read by LoadNonDownloadedList and
        /// LoadDataByAircraft.
        /// </summary>
        public List<Guid> GetAssignmentDataIdList(Guid aircraftId)
        {
            List<Guid> idList = new List<Guid>();
            try
            {
                idList = DataContext.AircraftAssignments.Where(a => a.AircraftId.Equals(aircraftId) && a.Downloaded).Select(a => a.AssignmentDataId).ToList();
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return idList;
        }

        /// <summary>
        /// Returns the Ids of all assignments marked OnCloud, except the one that owns the current
        /// active log.
        /// </summary>
        public List<Guid> GetLocalAssignmentDataIdList()
        {
            List<Guid> idList = new List<Guid>();
            try
            {
                // These loads fill the context so that the chain
                // logData.ApplicationData.TaskData.AssignmentData below resolves through
                // navigation properties.
                DataContext.AssignmentDatas.Include(a => a.TaskList).Load();

                DataContext.ApplicationDatas.Load(); ;
                LogData logData = DataContext.LogDatas.Where(a => a.IsActive).FirstOrDefault();
                // With no active log the excluded Id is Guid.Empty, so in practice no OnCloud
                // assignment is filtered out.
                Guid activeAssignmentDataId = logData == null ? Guid.Empty : logData.ApplicationData.TaskData.AssignmentData.Id;
                idList = DataContext.AssignmentDatas.Where(a => !a.Id.Equals(activeAssignmentDataId) && a.OnCloud).Select(a => a.Id).ToList();
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return idList;
        }

        /// <summary>
        /// Returns the LastSyncIndex of the first active log. It returns -1 when no log is active
        /// or the query fails, which keeps that case apart from an index of 0.
        /// </summary>
        public int GetLastSaveIndex()
        {
            int lastIndex = -1;
            try
            {
                LogData logData = DataContext.LogDatas.Where(a => a.IsActive).FirstOrDefault();
                if (logData != null)
                {
                    lastIndex = logData.LastSyncIndex;
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return lastIndex;
        }

        /// <summary>
        /// Loads one kind of record for a log and converts it to List&lt;T&gt; by a round trip
        /// through JSON. T must match the shape of that loader's items. Profile types not handled
        /// here leave json empty and give an empty list.
        /// </summary>
        public List<T> GetDataListByLogDataId<T>(Guid logDataId, E_LogSettingProfileType logSettingProfileType, string caller = "TransformService") where T : class
        {
            List<T> result = new List<T>();
            string json = string.Empty;
            try
            {
                switch (logSettingProfileType)
                {
                    case E_LogSettingProfileType.AgLaserSpeedData:
                        json = LoadAgLaserLogData(logDataId).ToJson();
                        break;
                    case E_LogSettingProfileType.AppliedData:
                        json = LoadAppliedData(logDataId).ToJson();
                        break;
                    case E_LogSettingProfileType.BoomPressureData:
                        json = LoadBoomPressureData(logDataId).ToJson();
                        break;
                    case E_LogSettingProfileType.DryFlowData:
                        json = LoadDryFlowData(logDataId).ToJson();
                        break;
                    case E_LogSettingProfileType.GPSData:
                        json = LoadGPSData(logDataId).ToJson();
                        break;
                    case E_LogSettingProfileType.GPSStatus:
                        json = LoadGPSStatusData(logDataId).ToJson();
                        break;
                    case E_LogSettingProfileType.MicronairData:
                        json = LoadMicronairLogData(logDataId).ToJson();
                        break;

                    case E_LogSettingProfileType.LaserRPMSpeedData:
                    case E_LogSettingProfileType.RPMData:
                    case E_LogSettingProfileType.TankFlowRateData:
                    case E_LogSettingProfileType.StatusData:
                    case E_LogSettingProfileType.AgWeatherStationData:
                    case E_LogSettingProfileType.UVDownFlowData:
                    case E_LogSettingProfileType.HawkeyeStatusData:
                    case E_LogSettingProfileType.GpsIdData:
                    case E_LogSettingProfileType.RawTcmData:
                    case E_LogSettingProfileType.RawGyroData:
                    case E_LogSettingProfileType.RawGpsData:

                        // HawkeyeStatusData falls through with the types above, but it calls the
                        // overload that takes no profile type. Every other type in this group
                        // passes its own type.
                        if (logSettingProfileType == E_LogSettingProfileType.HawkeyeStatusData)
                        {
                            json = LoadLogSettingProfile(logDataId).ToJson();
                        }
                        else
                        {
                            json = LoadLogSettingProfile(logDataId, logSettingProfileType).ToJson();
                        }

                        break;
                    case E_LogSettingProfileType.SwathData:
                        json = LoadSwathData(logDataId).ToJson();
                        break;
                    case E_LogSettingProfileType.TargetData:
                        json = LoadTargetData(logDataId).ToJson();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // The profile type and log Id go into the message, and the caller name takes the
                // place of the user name in the log entry.
                string exMessage = string.Format("ProfileType: {0} | LogDataId: {1} | {2}", logSettingProfileType.ToString(), logDataId.ToString(), ex.ToString());
                CaptureErrorLog(CODE_FILE, caller, Environment.MachineName, exMessage);
            }


            // Deserialization runs outside the try, so JSON that does not fit T throws to the
            // caller instead of being logged.
            if (!string.IsNullOrEmpty(json))
            {
                result = JsonConvert.DeserializeObject<List<T>>(json);
            }
            return result;
        }

        /// <summary>
        /// Returns the Id of the first IsActive log across all aircraft, or Guid.Empty.
        /// GetActiveLogDataIdByAircraft narrows this to one aircraft.
        /// </summary>
        public Guid GetActiveLogDataId()
        {
            Guid newActiveLogDataId = Guid.Empty;
            try
            {
                LogData logData = DataContext.LogDatas.Where(a => a.IsActive).FirstOrDefault();
                if (logData != null)
                {
                    newActiveLogDataId = logData.Id;
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return newActiveLogDataId;
        }
        /// <summary>
        /// Returns the assignment rows not yet downloaded, for every aircraft.
        /// </summary>
        public List<AircraftAssignment> LoadNonDownloadedList()
        {
            List<AircraftAssignment> aircraftAssignmentList = new List<AircraftAssignment>();
            try
            {
                aircraftAssignmentList = DataContext.AircraftAssignments.Where(a => !a.Downloaded).ToList();
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return aircraftAssignmentList;
        }

        /// <summary>
        /// Returns a list of at most one assignment: the first non-downloaded assignment for this
        /// aircraft. Guid.Empty means none was found.
        /// </summary>
        public List<AssignmentData> LoadDataByAircraft(Guid aircraftId)
        {
            List<AssignmentData> result = new List<AssignmentData>();
            try
            {
                Guid id = DataContext.AircraftAssignments.Where(a => a.AircraftId.Equals(aircraftId) && !a.Downloaded).Select(a => a.AssignmentDataId).Take(1).FirstOrDefault();
                if (!id.Equals(Guid.Empty))
                {
                    // When the Id equals the same fixed Guid that the local lists leave out, the
                    // other loader is used. That loader takes no Id.
                    AssignmentData ad = id == new Guid("da2e2377-a0c4-450e-96f7-bf57b240d7d0") ? LoadPresetAssignmentDataById() : LoadDataWithSettingProfileList(id);
                    if (ad != null)
                    {
                        result.Add(ad);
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
        /// Returns the assignments whose JobId matches a Jobs row with the given company, or an
        /// empty list on error.
        /// </summary>
        public List<AssignmentData> LoadDataByCompany(Guid companyId)
        {
            List<AssignmentData> result = new List<AssignmentData>();
            try
            {
                List<Guid> taskIdList = DataContext.AssignmentDatas.Include(a => a.TaskList).SelectMany(a => a.TaskList).Select(a => a.Id).ToList();

                List<Guid> appIdList = DataContext.TaskDatas.Where(a => taskIdList.Contains(a.Id)).Include(a => a.ApplicationList).SelectMany(a => a.ApplicationList).Select(a => a.Id).ToList();

                // A job's company is that of its Jobs row, as AssignmentData holds no company column.
                result = DataContext.AssignmentDatas.Where(a => DataContext.Jobs.Any(j => j.Id.Equals(a.JobId) && j.CompanyId.Equals(companyId))).ToList();
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return result;
        }
    }
}
