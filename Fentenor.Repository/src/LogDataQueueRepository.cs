/*
 * Reads and updates two work queues and their support records through the Entity Framework context
 * that the base repository supplies. Transform queue rows move from Pending or Queued to
 * Transforming, and cloud queue rows are claimed in batches by switching their status. Combined
 * export rows tie an aircraft and assignment pair to one key. Every public method catches any
 * exception, passes its text to CaptureErrorLog and falls back to its initial default (0, null,
 * Guid.Empty, a fresh Guid, an empty list or false), so a failure looks like an empty result. The
 * claiming methods first return any rows already in the requested status, so rows left in that
 * status come back on the next call.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using FenteNor.Repository;
using Fentenor.Model;
using Fentenor.Enums;

namespace Fentenor.Repository
{   
    /// <summary>
    /// Each method reads or writes through the inherited DataContext, and each state change goes
    /// through the inherited Save, Delete or SaveChanges.
    /// </summary>
    public class LogDataQueueRepository : BaseRepository<LogDataQueueContext>
    {
        /// <summary>
        /// Tag passed as the first argument of every CaptureErrorLog call, so logged errors can be
        /// traced back to this class.
        /// </summary>
        private const string CODE_FILE = "LogDataQueueRepository";

        /// <summary>
        /// Counts Queued transform rows, with the two flags choosing the plain rows, the combined
        /// export rows or both. For example, with 3 plain and 2 combined rows queued, (true, false)
        /// gives 3, (false, true) gives 2, (true, true) gives 5 and (false, false) gives 0.
        /// </summary>
        public int GetTransformQueueCount(bool includeLogData, bool includeCombine)
        {
            int count = 0;

            try
            {
                if (includeLogData)
                {
                    // Plain assignment is enough here because count is still 0 and this branch
                    // runs first.
                    count = DataContext.LogDataTransformQueues.Where(a => a.TransformState == E_TransformState.Queued && !a.IsCombinedExport).Count();
                }
                if (includeCombine)
                {
                    count += DataContext.LogDataTransformQueues.Where(a => a.TransformState == E_TransformState.Queued && a.IsCombinedExport).Count();
                }
            }
            catch (Exception ex)
            {
                // No caller is passed to this method, so the Windows user name stands in as the
                // caller in the log.
                CaptureErrorLog(CODE_FILE, System.Environment.UserName, System.Environment.MachineName, ex.ToString());
            }
            return count;
        }
        /// <summary>
        /// Returns the combined export row with this Id, or null when no row matches or the query
        /// fails.
        /// </summary>
        public LogDataCombinedExport GetLogDataCombinedExportById(Guid id, string caller)
        {
            LogDataCombinedExport result = null;
            try
            {
                LogDataCombinedExport tempData = DataContext.LogDataCombinedExports.Where(a => a.Id.Equals(id)).FirstOrDefault();
                if (tempData != null)
                {
                    result = tempData;
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, caller, System.Environment.MachineName, ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Looks up a combined export by its key Id and returns its AssignmentDataId, or Guid.Empty
        /// when no row matches or the query fails.
        /// </summary>
        public Guid GetAssignmentDataIdKeyId(Guid keyId, string caller)
        {
            Guid result = Guid.Empty;
            try
            {
                LogDataCombinedExport tempData = DataContext.LogDataCombinedExports.Where(a => a.Id.Equals(keyId)).FirstOrDefault();
                if (tempData != null)
                {
                    result = tempData.AssignmentDataId;
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, caller, System.Environment.MachineName, ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Returns the key of the combined export for this aircraft and assignment pair. When no
        /// row exists, it returns a new random Guid that is not stored, so two calls for the same
        /// unknown pair give different keys until SaveLogDataCombinedExport stores one.
        /// </summary>
        public Guid GetLogDataCombinedKeyId(Guid aircraftId, Guid assignmentDataId, string caller)
        {
            Guid result = Guid.NewGuid();
            try
            {
                LogDataCombinedExport tempData = DataContext.LogDataCombinedExports.Where(a => a.AircraftId.Equals(aircraftId) && a.AssignmentDataId.Equals(assignmentDataId)).FirstOrDefault();
                if (tempData != null)
                {
                    result = tempData.Id;
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, caller, System.Environment.MachineName, ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Builds one display row for each combined export of the aircraft. Id and LogDataId both
        /// take the export Id, UploadedDate takes TransformDate, and IsFalcon and JobCompleted are
        /// fixed to true and false.
        /// </summary>
        public List<AircraftLogDisplay> LoadAircraftLogDisplay(Guid aircraftId)
        {
            List<AircraftLogDisplay> result = new List<AircraftLogDisplay>();

            try
            {
                List<AircraftLogDisplay> temp = new List<AircraftLogDisplay>();
                List<LogDataCombinedExport> tempCombinedExport = DataContext.LogDataCombinedExports.Where(a => a.AircraftId.Equals(aircraftId)).ToList();
                if (tempCombinedExport != null && tempCombinedExport.Count > 0)
                {
                    foreach (LogDataCombinedExport item in tempCombinedExport)
                    {
                        temp.Add(new AircraftLogDisplay()
                        {
                            Id = item.Id,
                            AircraftId = aircraftId,
                            LogFileName = item.LogFileName,
                            UploadedDate = item.TransformDate,
                            LogDataId = item.Id,
                            IsFalcon = true,
                            JobCompleted = false
                        });
                    }                    
                }

                if (temp.Count > 0)
                {
                    // The rows are added here in ascending date order, but the return statement
                    // sorts them again.
                    foreach (AircraftLogDisplay item in temp.OrderBy(a => a.UploadedDate).ToList())
                    {
                        result.Add(item);
                    }
                }

            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, System.Environment.UserName, System.Environment.MachineName, ex.ToString());
            }

            // The final order is newest TransformDate first. On failure the list is empty, because
            // the query throws before any row is added.
            return result.OrderByDescending(a => a.UploadedDate).ToList();
        }

        /// <summary>
        /// Only reads: Pending rows are listed without any change to their state.
        /// </summary>
        public List<LogDataTransformQueue> GetActivePendingTransformList(string caller)
        {
            List<LogDataTransformQueue> result = new List<LogDataTransformQueue>();
            try
            {
                List<LogDataTransformQueue> tempData = DataContext.LogDataTransformQueues.Where(a => a.TransformState == E_TransformState.Pending).ToList();

                if (tempData != null && tempData.Count > 0)
                {
                    result.AddRange(tempData);
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, caller, System.Environment.MachineName, ex.ToString());
            }
            return result;
        }
        
        /// <summary>
        /// Claims the oldest Queued transform row of the chosen kind, ordered by CreatedDate, and
        /// returns it, or null when none is queued.
        /// </summary>
        public LogDataTransformQueue GetFirstAvailableQueueForExport(bool combineExport, string caller)
        {
            LogDataTransformQueue result = null;

            try
            {
                result = DataContext.LogDataTransformQueues
                            .Where(a => a.IsCombinedExport.Equals(combineExport) && a.TransformState == E_TransformState.Queued).OrderBy(a => a.CreatedDate).FirstOrDefault();
                if (result != null)
                {
                    // The claimed state is persisted through UpdateLogDataTransformQueueState.
                    // That method reloads the row by Id and copies its fields back, and it clears
                    // WarningMessage because the state is not Warning.
                    result.TransformState = E_TransformState.Transforming;
                    UpdateLogDataTransformQueueState(result, caller);
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, caller, System.Environment.MachineName, ex.ToString());
            }

            return result;
        }

        /// <summary>
        /// Returns the AircraftId of every row in LogDataCloudQueueAircrafts, or an empty list on
        /// failure.
        /// </summary>
        public List<Guid> GetAircraftIdList()
        {
            List<Guid> result = new List<Guid>();
            try
            {
                result = DataContext.LogDataCloudQueueAircrafts.Select(s => s.AircraftId).ToList();
                if (result == null)
                    result = new List<Guid>();
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, System.Environment.UserName, System.Environment.MachineName, ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Finds a cloud queue row by Id and turns its JSonData text into a LogData through
        /// FromJson. It returns null when no row matches or when reading or parsing throws.
        /// </summary>
        public LogData GetLogDatabyQueueId(Guid id)
        {
            LogData result = null;
            try
            {
                LogDataCloudQueue tempData = DataContext.LogDataCloudQueues.Where(a => a.Id.Equals(id)).FirstOrDefault();
                if (tempData != null)
                {
                    result = new LogData().FromJson<LogData>(tempData.JSonData);
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, System.Environment.UserName, System.Environment.MachineName, ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Lists the Queued cloud queue rows for one log data Id, oldest CreatedDate first.
        /// </summary>
        public List<LogDataCloudQueue> GetLogDataQueueListbyLogDataid(Guid logDataId)
        {
            List<LogDataCloudQueue> result = new List<LogDataCloudQueue>();
            try
            {
                result = DataContext.LogDataCloudQueues.Where(a => a.LogDataId.Equals(logDataId) && a.Status == E_QueueStatus.Queued).OrderBy(a => a.CreatedDate).ToList();
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, System.Environment.UserName, System.Environment.MachineName, ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Pages through info rows created at or after dateTime, oldest first, returning at most
        /// recordCount rows. A recordCount of 0 gives an empty list.
        /// </summary>
        public List<LogDataCloudQueueInfo> GetLogDataQueueInfoList(DateTime dateTime, int recordCount)
        {
            List<LogDataCloudQueueInfo> result = new List<LogDataCloudQueueInfo>();
            try
            {
                result = DataContext.LogDataCloudQueueInfos.Where(a => a.CreatedDate >= dateTime).OrderBy(a => a.CreatedDate).Take(recordCount).ToList();
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, System.Environment.UserName, System.Environment.MachineName, ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Returns the MaxDataIndex stored by SaveLogDataQueue for this log data Id. It returns 0
        /// when no info row exists, and also when the query fails.
        /// </summary>
        public int GetMaxDataIndexByLogDataId(Guid logDataId, string caller)
        {
            int result = 0;
            try
            {
                LogDataCloudQueueInfo temp = DataContext.LogDataCloudQueueInfos.Where(a => a.LogDataId == logDataId).FirstOrDefault();
                if (temp != null)
                {
                    result = temp.MaxDataIndex;
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, caller, System.Environment.MachineName, ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Claims all cloud queue rows of one log data Id and returns their Ids. If any row is
        /// already in queueStatus, those Ids come back at once, and logDataId and the list are left
        /// unchanged. Otherwise the oldest Queued row of the given priority whose LogDataId is not
        /// yet in queuedLogDataIdList picks the log data.
        /// </summary>
        public List<Guid> GetLogDataQueueIdListFirstAvailable(E_QueuePriority priority, E_QueueStatus queueStatus, List<Guid> queuedLogDataIdList, ref Guid logDataId)
        {
            List<Guid> result = new List<Guid>();
            try
            {
                result = DataContext.LogDataCloudQueues.Where(a => a.Status == queueStatus).Select(s => s.Id).ToList();
                if (result != null && result.Count > 0)
                {
                    return result;
                }
                
                LogDataCloudQueue firstAvailable = DataContext.LogDataCloudQueues.Where(a => !queuedLogDataIdList.Contains(a.LogDataId) && a.Priority == priority && a.Status == E_QueueStatus.Queued).OrderBy(a => a.CreatedDate).FirstOrDefault();
                if (firstAvailable != null)
                {
                    // Both the ref argument and the caller's own list are changed here, before the
                    // update below. A later call then skips this log data even if the update
                    // fails.
                    logDataId = firstAvailable.LogDataId;
                    queuedLogDataIdList.Add(logDataId);
                    // The WHERE clause filters only on LogDataId, so every row of that log data
                    // gets the status, whatever its current status or priority. The status is
                    // written as its integer value.
                    string sql = string.Format("UPDATE dbo.LogDataCloudQueues SET Status = {0} WHERE LogDataId = '{1}'", (int)queueStatus, logDataId.ToString());
                    // The update runs on a separate new context. The Ids are then read back with a
                    // fresh query, so they reflect the new status. If BulkUpdate returns false,
                    // result stays the empty list from the first query.
                    if (new LogDataQueueContext().BulkUpdate(sql))
                    {
                        result = DataContext.LogDataCloudQueues.Where(a => a.Status == queueStatus && a.LogDataId.Equals(firstAvailable.LogDataId)).Select(s => s.Id).ToList();
                    }
                    if (result == null)
                        result = new List<Guid>();
                }
             }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, System.Environment.UserName, System.Environment.MachineName, ex.ToString());
            }
            return result;

        }

        /// <summary>
        /// Does the same claim as GetLogDataQueueIdListFirstAvailable but returns entities. Only
        /// the rows of the chosen log data that are still Queued are switched, whatever their
        /// priority. Each one gets a ModifiedDate of UtcNow plus CurrentStatus.UTCOffset, and all
        /// are written in one SaveChanges.
        /// </summary>
        public List<LogDataCloudQueue> GetLogDataQueueListFirstAvailable(E_QueuePriority priority, E_QueueStatus status, List<Guid> queuedLogDataIdList)
        {
            List<LogDataCloudQueue> result = new List<LogDataCloudQueue>();
            try
            {
                result = DataContext.LogDataCloudQueues.Where(a => a.Status == status).ToList();
                // A new log data is picked only when no row is already in the requested status.
                // Otherwise those rows are returned unchanged.
                if (result == null || (result != null && result.Count.Equals(0)))
                {
                    LogDataCloudQueue firstAvailable = DataContext.LogDataCloudQueues.Where(a => !queuedLogDataIdList.Contains(a.LogDataId) && a.Priority == priority && a.Status == E_QueueStatus.Queued).OrderBy(a => a.CreatedDate).FirstOrDefault();
                    if (firstAvailable != null)
                    {
                        queuedLogDataIdList.Add(firstAvailable.LogDataId);
                        List<LogDataCloudQueue> tempData = DataContext.LogDataCloudQueues.Where(a => a.Status == E_QueueStatus.Queued && a.LogDataId.Equals(firstAvailable.LogDataId)).ToList();
                        if (tempData != null && tempData.Count > 0)
                        {
                            foreach (LogDataCloudQueue item in tempData)
                            {
                                item.Status = status;
                                item.ModifiedDate = DateTime.UtcNow + CurrentStatus.UTCOffset;
                                DataContext.Set<LogDataCloudQueue>().AddOrUpdate(item);
                            }
                            DataContext.SaveChanges();
                            result.AddRange(tempData);
                        }                        
                    }
                }                                
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, System.Environment.UserName, System.Environment.MachineName, ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Claims up to recordCount Queued rows of one priority by setting them to status.
        /// mostRecent chooses newest or oldest CreatedDate first. Unlike the log-data-based claim,
        /// ModifiedDate is not touched. Rows already in status are returned instead, and no new
        /// rows are claimed.
        /// </summary>
        public List<LogDataCloudQueue> GetLogDataQueueList(E_QueuePriority priority, int recordCount, E_QueueStatus status, bool mostRecent)
        {
            List<LogDataCloudQueue> result = new List<LogDataCloudQueue>();
            try
            {
                result = DataContext.LogDataCloudQueues.Where(a => a.Status == status).ToList();
                if (result == null || (result != null && result.Count.Equals(0)))
                {
                    List<LogDataCloudQueue> tempData = new List<LogDataCloudQueue>();
                    if (mostRecent)
                    {
                        tempData = DataContext.LogDataCloudQueues.Where(a => a.Priority == priority && a.Status == E_QueueStatus.Queued).OrderByDescending(a => a.CreatedDate).Take(recordCount).ToList();
                    }
                    else
                    {
                        tempData = DataContext.LogDataCloudQueues.Where(a => a.Priority == priority && a.Status == E_QueueStatus.Queued).OrderBy(a => a.CreatedDate).Take(recordCount).ToList();
                    }
                    if (tempData != null && tempData.Count > 0)
                    {
                        foreach (LogDataCloudQueue item in tempData)
                        {
                            item.Status = status;
                            // AddOrUpdate matches each row by key, so the claimed rows are updated
                            // and not inserted. The single SaveChanges after the loop writes them
                            // all together.
                            DataContext.Set<LogDataCloudQueue>().AddOrUpdate(item);
                        }
                        DataContext.SaveChanges();
                        result.AddRange(tempData);
                    }
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, System.Environment.UserName, System.Environment.MachineName, ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Behaves like the overload above with mostRecent false, claiming the oldest Queued rows
        /// first.
        /// </summary>
        public List<LogDataCloudQueue> GetLogDataQueueList(E_QueuePriority priority, int recordCount, E_QueueStatus status)
        {
            List<LogDataCloudQueue> result = new List<LogDataCloudQueue>();
            try
            {
                result = DataContext.LogDataCloudQueues.Where(a => a.Status == status).ToList();
                if (result == null || (result != null && result.Count.Equals(0)))
                {
                    List<LogDataCloudQueue> tempData = DataContext.LogDataCloudQueues.Where(a => a.Priority == priority && a.Status == E_QueueStatus.Queued).OrderBy(a => a.CreatedDate).Take(recordCount).ToList();
                    if (tempData != null && tempData.Count > 0)
                    {
                        foreach (LogDataCloudQueue item in tempData)
                        {
                            item.Status = status;
                            DataContext.Set<LogDataCloudQueue>().AddOrUpdate(item);
                        }
                        DataContext.SaveChanges();
                        result.AddRange(tempData);
                    }
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, System.Environment.UserName, System.Environment.MachineName, ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Upserts a combined export keyed by the AssignmentDataId and AircraftId pair. An existing
        /// row only gets the new TransformDate, and keeps its Id, LogFileName and CreatedDate. A
        /// new row copies the caller's Id, so a key from GetLogDataCombinedKeyId becomes the stored
        /// one.
        /// </summary>
        public bool SaveLogDataCombinedExport(LogDataCombinedExport combinedExport, string caller)
        {
            bool result = false;
            try
            {
                LogDataCombinedExport dbData = DataContext.LogDataCombinedExports.Where(a => a.AssignmentDataId.Equals(combinedExport.AssignmentDataId) && a.AircraftId.Equals(combinedExport.AircraftId)).FirstOrDefault();
                if (dbData != null)
                {
                    dbData.TransformDate = combinedExport.TransformDate;
                }
                else
                {
                    dbData = new LogDataCombinedExport()
                    {
                        Id = combinedExport.Id,
                        AircraftId = combinedExport.AircraftId,
                        AssignmentDataId = combinedExport.AssignmentDataId,
                        LogFileName = combinedExport.LogFileName,
                        TransformDate = combinedExport.TransformDate,
                        CreatedDate = combinedExport.CreatedDate
                    };
                }
                Save(dbData);
                result = true;
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, caller, System.Environment.MachineName, ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Keeps a pair of transform queue rows for one log data. One plain row is keyed by
        /// logData.Id, and one combined row is keyed by ApplicationDataId and has IsCombinedExport
        /// set.
        /// </summary>
        public bool AddLogDataTransformQueue(LogData logData, string caller)
        {
            bool result = false;
            try
            {
                LogDataTransformQueue dbData = DataContext.LogDataTransformQueues.Where(a => a.Id.Equals(logData.Id)).FirstOrDefault();
                LogDataTransformQueue dbCombinedData = DataContext.LogDataTransformQueues.Where(a => a.Id.Equals(logData.ApplicationDataId)).FirstOrDefault();
                // Only the plain row's existence decides the branch. A missing plain row creates
                // both rows as Pending with the incoming LastSyncDate.
                if (dbData == null)
                {
                    dbData = new LogDataTransformQueue()
                    {
                        Id = logData.Id,
                        TransformState = E_TransformState.Pending,
                        LastSyncDate = logData.LastSyncDate
                    };
                    Save(dbData);

                    dbCombinedData = new LogDataTransformQueue()                    
                    {
                        Id = logData.ApplicationDataId,
                        TransformState = E_TransformState.Pending,
                        LastSyncDate = logData.LastSyncDate,
                        IsCombinedExport = true
                    };
                    Save(dbCombinedData);
                }
                else
                {
                    // Only a strictly newer LastSyncDate touches the rows. An equal or older date
                    // changes nothing, but the method still returns true. Rows in Completed go
                    // back to Pending so the newer data is transformed again. Queued, Transforming
                    // and other states are kept.
                    if (logData.LastSyncDate > dbData.LastSyncDate)
                    {
                        dbData.ModifiedDate = DateTime.Now;
                        dbData.LastSyncDate = logData.LastSyncDate;
                        if (dbData.TransformState == E_TransformState.Completed)
                        {
                            dbData.TransformState = E_TransformState.Pending;
                        }

                        dbCombinedData.ModifiedDate = DateTime.Now;
                        dbCombinedData.LastSyncDate = logData.LastSyncDate;
                        if (dbCombinedData.TransformState == E_TransformState.Completed)
                        {
                            dbCombinedData.TransformState = E_TransformState.Pending;
                        }
                        Save(dbData);
                        Save(dbCombinedData);
                    }
                }
                result = true;
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, caller, System.Environment.MachineName, ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Copies AssignmentDataId, Name and TransformState from the given object onto the stored
        /// row with the same Id. WarningMessage is kept only when the new state is Warning, and is
        /// otherwise cleared. ModifiedDate uses local time, while the cloud queue methods use
        /// UtcNow plus CurrentStatus.UTCOffset. The method returns true even when no row matches.
        /// </summary>
        public bool UpdateLogDataTransformQueueState(LogDataTransformQueue transformQueue, string caller)
        {
            bool result = false;
            try
            {
                LogDataTransformQueue dbData = DataContext.LogDataTransformQueues.Where(a => a.Id.Equals(transformQueue.Id)).FirstOrDefault();
                if (dbData != null)
                {
                    dbData.AssignmentDataId = transformQueue.AssignmentDataId;
                    dbData.Name = transformQueue.Name;
                    dbData.TransformState = transformQueue.TransformState;
                    dbData.WarningMessage = transformQueue.TransformState == E_TransformState.Warning ? transformQueue.WarningMessage : string.Empty;
                    dbData.ModifiedDate = DateTime.Now;
                    Save(dbData);
                }
                result = true;
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, caller, System.Environment.MachineName, ex.ToString());
            }            
            return result;
        }

        /// <summary>
        /// Completed removes the cloud queue row altogether. Any other status is stored on the row
        /// together with the message. An unknown Id changes nothing and still returns true.
        /// </summary>
        public bool ManageLogDataQueueStatus(Guid id, E_QueueStatus status, string message, string caller)
        {
            bool result = false;
            try
            {
                LogDataCloudQueue dbData = DataContext.LogDataCloudQueues.Where(a => a.Id.Equals(id)).FirstOrDefault();
                if (dbData != null)
                {
                    if (status == E_QueueStatus.Completed)
                    {
                        Delete<LogDataCloudQueue>(a => a.Id.Equals(dbData.Id));
                    }
                    else
                    {
                        dbData.Status = status;
                        dbData.Message = message;                        
                        Save(dbData);
                    }
                }
                result = true;
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, caller, System.Environment.MachineName, ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Stores a new cloud queue row and records maxDataIndex in the info row for the same log
        /// data Id. A single SaveChanges writes both, so they are saved together or not at all.
        /// </summary>
        public bool SaveLogDataQueue(LogDataCloudQueue cloudQueue, int maxDataIndex, string caller)
        {
            bool result = false;
            try
            {
                DataContext.LogDataCloudQueues.Add(cloudQueue);

                LogDataCloudQueueInfo logInfo = DataContext.LogDataCloudQueueInfos.Where(a => a.LogDataId.Equals(cloudQueue.LogDataId)).FirstOrDefault();
                if(logInfo != null)
                {
                    // An existing info row gets the new index and a ModifiedDate of UtcNow plus
                    // CurrentStatus.UTCOffset. A new info row gets only LogDataId and MaxDataIndex
                    // set here.
                    logInfo.MaxDataIndex = maxDataIndex;
                    logInfo.ModifiedDate = DateTime.UtcNow + CurrentStatus.UTCOffset;
                }
                else
                {
                    logInfo = new LogDataCloudQueueInfo() { LogDataId = cloudQueue.LogDataId, MaxDataIndex = maxDataIndex };
                }

                DataContext.LogDataCloudQueues.Add(cloudQueue);
                // AddOrUpdate matches the info row by key, so an existing row is updated and a new
                // one is inserted.
                DataContext.LogDataCloudQueueInfos.AddOrUpdate(logInfo);
                DataContext.SaveChanges();

                result = true;
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, caller, System.Environment.MachineName, ex.ToString());
            }
            return result;
        }
    }
}
