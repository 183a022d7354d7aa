/*
 * Reads logging data from the repository's data context for sync, export and display. The GPS sync
 * load picks a log that has saved but unsynced records and takes the next batch of GPS rows after
 * its sync index. It then attaches rows from the other sensor tables that fall in the same index
 * range. The export and assignment queries go from an assignment through its first task and first
 * application to that application's logs. The typed query picks a loader by profile type and
 * converts the loader's result to the caller's type, and exceptions from the queries are logged
 * through CaptureErrorLog.
 */
using Newtonsoft.Json;
using Fentenor.Enums;
using Fentenor.Model;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace FenteNor.Repository {
    public partial class LogDataRepository : BaseLogDataRepository {

        /// <summary>
        /// Returns the log with the next batch of at most recordCount GPS rows after LastSyncIndex,
        /// plus the matching rows from the other tables; it returns null when no log qualifies.
        /// </summary>
        public LogData LoadGPSDataByLogDataId(Guid logDataId, int recordCount) {
            LogData returnData = null;
            try {
                // A log qualifies only if it has saved data and not all of it is synced. For
                // example, LastSyncIndex 100 and LastSaveIndex 250 qualifies, but 250 and 250 does
                // not.
                returnData = DataContext.LogDatas.Where(a => a.LastSyncIndex < a.LastSaveIndex
                                                        && a.LastSaveIndex > 0
                                                        && a.Id.Equals(logDataId)).FirstOrDefault();
                if (returnData != null) {

                    // Takes the first recordCount GPS rows with DataIndex above LastSyncIndex, in
                    // ascending index order; with recordCount 50 and sync index 100, this is
                    // typically indexes 101 to 150.
                    List<GPSData> gpsList = DataContext.GPSDatas.Where(a => a.LogDataId.Equals(returnData.Id)
                    && a.DataIndex > returnData.LastSyncIndex).OrderBy(a => a.DataIndex).Take(recordCount).ToList();
                    // With no GPS rows past the sync index, the log is returned without any lists
                    // attached.
                    if (gpsList.Count > 0) {
                        int minIndex = gpsList.Min(a => a.DataIndex);
                        // When the batch starts at index 1 or below, the lower bound drops to 0,
                        // so rows stored at index 0 in the other tables are included; a batch
                        // starting at 101 keeps 101 as the bound.
                        minIndex = minIndex <= 1 ? 0 : minIndex;
                        int maxIndex = gpsList.Max(a => a.DataIndex);
                        // Each side table is limited to the GPS index range and also capped at
                        // recordCount rows, so rows beyond the cap inside the range are left out
                        // of this batch.
                        var agLaserList = DataContext.AgLaserLogDatas.Where(a => a.LogDataId.Equals(returnData.Id)
                                                                && (a.DataIndex >= minIndex && a.DataIndex <= maxIndex)
                                                                ).OrderBy(a => a.DataIndex).Take(recordCount).ToList();
                        var aimsmsList = DataContext.AIMMSLogDatas.Where(a => a.LogDataId.Equals(returnData.Id)
                                                                && (a.DataIndex >= minIndex && a.DataIndex <= maxIndex)
                                                                ).OrderBy(a => a.DataIndex).Take(recordCount).ToList();
                        var appliedList = DataContext.FlowAppliedDatas.Where(a => a.LogDataId.Equals(returnData.Id)
                                                                && (a.DataIndex >= minIndex && a.DataIndex <= maxIndex)
                                                                ).OrderBy(a => a.DataIndex).Take(recordCount).ToList();
                        var boomPressureList = DataContext.BoomPressureDatas.Where(a => a.LogDataId.Equals(returnData.Id)
                                                                && (a.DataIndex >= minIndex && a.DataIndex <= maxIndex)
                                                                ).OrderBy(a => a.DataIndex).Take(recordCount).ToList();
                        var dryflowList = DataContext.DryFlowDatas.Where(a => a.LogDataId.Equals(returnData.Id)
                                                                && (a.DataIndex >= minIndex && a.DataIndex <= maxIndex)
                                                                ).OrderBy(a => a.DataIndex).Take(recordCount).ToList();
                        var gpsStatusList = DataContext.GPSStatusDatas.Where(a => a.LogDataId.Equals(returnData.Id)
                                                                && (a.DataIndex >= minIndex && a.DataIndex <= maxIndex)
                                                                ).OrderBy(a => a.DataIndex).Take(recordCount).ToList();
                        var logSettingProfileList = DataContext.LogSettingProfiles.Where(a => a.LogDataId.Equals(returnData.Id)
                                                                && (a.DataIndex >= minIndex && a.DataIndex <= maxIndex)
                                                                ).OrderBy(a => a.DataIndex).Take(recordCount).ToList();
                        var micronairList = DataContext.MicronairLogDatas.Where(a => a.LogDataId.Equals(returnData.Id)
                                                                && (a.DataIndex >= minIndex && a.DataIndex <= maxIndex)
                                                                ).OrderBy(a => a.DataIndex).Take(recordCount).ToList();
                        var swathList = DataContext.SwathDatas.Where(a => a.LogDataId.Equals(returnData.Id)
                                                                && (a.DataIndex >= minIndex && a.DataIndex <= maxIndex)
                                                                ).OrderBy(a => a.DataIndex).Take(recordCount).ToList();
                        var targetList = DataContext.FlowTargetDatas.Where(a => a.LogDataId.Equals(returnData.Id)
                                                                && (a.DataIndex >= minIndex && a.DataIndex <= maxIndex)
                                                                ).OrderBy(a => a.DataIndex).Take(recordCount).ToList();
                        returnData.AccessId = new Guid("00000000-0000-0000-0000-000000000000");
                        returnData.GPSDataList = gpsList;

                        // A list is assigned only when it has rows; otherwise the entity's
                        // property is left as it was.
                        if (appliedList != null & appliedList.Count > 0) {
                            returnData.FlowAppliedDataList = appliedList;
                        }

                        if (agLaserList != null & agLaserList.Count > 0) {

                            returnData.AgLaserLogDataList = agLaserList;
                        }
                        if (aimsmsList != null & aimsmsList.Count > 0) {
                            returnData.AIMMSLogDataList = aimsmsList;
                        }

                        if (boomPressureList != null & boomPressureList.Count > 0) {
                            returnData.BoomPressureDataDataList = boomPressureList;
                        }
                        if (dryflowList != null & dryflowList.Count > 0) {
                            returnData.DryFlowDataDataList = dryflowList;
                        }
                        if (gpsStatusList != null & gpsStatusList.Count > 0) {
                            returnData.GPSStatusDataList = gpsStatusList;
                        }
                        if (logSettingProfileList != null & logSettingProfileList.Count > 0) {
                            returnData.LogSettingProfileList = logSettingProfileList;
                        }
                        if (micronairList != null & micronairList.Count > 0) {
                            returnData.MicronairDataList = micronairList;
                        }
                        if (swathList != null & swathList.Count > 0) {
                            returnData.SwathDataList = swathList;
                        }
                        if (targetList != null & targetList.Count > 0) {
                            returnData.FlowTargetDataList = targetList;
                        }
                    }
                }
            } catch (Exception ex) {
                // Failures are logged, and the method returns whatever returnData held at that
                // point, which may be null or partly filled.
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return returnData;
        }

        /// <summary>
        /// Returns the names of Ready or Paused assignments, newest first, whose first task's first
        /// application has at least one log with saved data.
        /// </summary>
        public List<string> GetExportDataList() {
            List<string> nameList = new List<string>();
            try {

                // Loading these sets into the context lets the later navigation properties resolve
                // from the tracked entities without a query per assignment.
                DataContext.AssignmentDatas.Include(a => a.TaskList).Load();
                DataContext.ApplicationDatas.Load();
                DataContext.LogDatas.Load();

                foreach (var assigmentData in DataContext.AssignmentDatas.Where(a => a.ActiveState == E_ActiveState.Ready
                                                                         || a.ActiveState == E_ActiveState.Paused).OrderByDescending(a => a.CreatedDate).ToList()) {
                    // The null-conditional chain falls back to an empty sequence when the task,
                    // application or log list is missing, so such assignments are skipped rather
                    // than throwing.
                    foreach (var logData in assigmentData.TaskList?.FirstOrDefault()?.ApplicationList?.FirstOrDefault()?.LogList ?? Enumerable.Empty<LogData>()) {
                        if (logData != null && logData.LastSaveIndex > 0) {
                            nameList.Add(assigmentData.Name);
                            // Stops after the first qualifying log, so each assignment adds its
                            // name once; two assignments with the same name both appear.
                            break;
                        }
                    }

                }
            } catch (Exception ex) {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return nameList;
        }

        /// <summary>
        /// Returns the logs under the first task's first application of the given assignment, or an
        /// empty list if the assignment is not found.
        /// </summary>
        public List<LogData> GetLogDataListByAssigmentDataId(Guid dataId) {
            var resultList = new List<LogData>();
            try {

                // Eager-loads tasks, their applications and their logs in one query so the First
                // calls below work on loaded data.
                var assigmentData = DataContext.AssignmentDatas.Where(a => a.Id.Equals(dataId)).Include(t => t.TaskList.Select(a => a.ApplicationList.Select(b => b.LogList))).FirstOrDefault();
                if (assigmentData != null) {
                    // First throws when the assignment has no tasks or the task has no
                    // applications; the catch logs it and the empty list is returned.
                    resultList = assigmentData.TaskList.First().ApplicationList.First().LogList.ToList();

                }
            } catch (Exception ex) {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return resultList;
        }

        /// <summary>
        /// Loads one kind of log data for a log, chosen by profile type, and returns it as a list
        /// of T.
        /// </summary>
        public List<T> GetDataListByLogDataId<T>(Guid logDataId, E_LogSettingProfileType logSettingProfileType) where T : class {
            List<T> resultList = new List<T>();
            string jsonResult = string.Empty;
            try {
                // Most cases only set jsonResult, and the conversion to T happens after the
                // switch; profile-type values not listed here leave it empty, which gives an empty
                // list.
                switch (logSettingProfileType) {


                    case E_LogSettingProfileType.AgLaser:
                    jsonResult = LoadAgLaserLogData(logDataId).ToJson();
                    break;

                    case E_LogSettingProfileType.Applied:
                    jsonResult = LoadAppliedData(logDataId).ToJson();
                    break;

                    case E_LogSettingProfileType.BoomPressure:
                    jsonResult = LoadBoomPressureData(logDataId).ToJson();
                    break;

                    case E_LogSettingProfileType.DryFlow:
                    jsonResult = LoadDryFlowData(logDataId).ToJson();
                    break;

                    case E_LogSettingProfileType.GPS:
                    jsonResult = LoadGPSData(logDataId).ToJson();
                    break;

                    case E_LogSettingProfileType.GPSStatusData:
                    jsonResult = LoadGPSStatusData(logDataId).ToJson();
                    break;

                    case E_LogSettingProfileType.Micronair:
                    jsonResult = LoadMicronairLogData(logDataId).ToJson();
                    break;

                    case E_LogSettingProfileType.AIMMSData:
                    jsonResult = LoadAIMMSLogData(logDataId).ToJson();
                    break;

                    // These types are stored as log setting profiles and are returned directly,
                    // without the JSON round trip.
                    case E_LogSettingProfileType.Abscisa:
                    case E_LogSettingProfileType.Altitude:
                    case E_LogSettingProfileType.Bubble:
                    case E_LogSettingProfileType.Cycles:
                    case E_LogSettingProfileType.Flow:
                    case E_LogSettingProfileType.SectionState:
                    case E_LogSettingProfileType.SpeedMPH:
                    case E_LogSettingProfileType.SpeedFPS:
                    case E_LogSettingProfileType.Timecode:
                    case E_LogSettingProfileType.User:
                    case E_LogSettingProfileType.ActivePolys:
                    // User uses the overload without a type filter, while the other profile types
                    // pass their type to the loader.
                    if (logSettingProfileType == E_LogSettingProfileType.User) {
                        // OfType keeps only items that are already of type T, so a T that does not
                        // match the profile entity gives an empty list instead of an error.
                        return LoadLogSettingProfile(logDataId).OfType<T>().ToList();
                    }
                    return LoadLogSettingProfile(logDataId, logSettingProfileType).OfType<T>().ToList();

                    case E_LogSettingProfileType.Swathing:
                    jsonResult = LoadLastSwathingByLogId(logDataId).ToJson();
                    break;

                    case E_LogSettingProfileType.ApplicationOffset:
                    jsonResult = LoadLastApplicationOffsetByLogId(logDataId).ToJson();
                    break;

                    case E_LogSettingProfileType.SwathData:
                    jsonResult = LoadSwathData(logDataId).ToJson();
                    break;

                    case E_LogSettingProfileType.TargetData:
                    jsonResult = LoadTargetData(logDataId).ToJson();
                    break;
                }


            } catch (Exception ex) {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            // The loader's result is written to JSON and read back as List<T>, so T only has to
            // match the JSON property names, not the loader's own type. Because this step runs
            // outside the try, deserialization errors reach the caller instead of being logged.
            if (!string.IsNullOrEmpty(jsonResult)) {
                resultList = JsonConvert.DeserializeObject<List<T>>(jsonResult);
            }

            return resultList;
        }
    }
}
