/*
 * Reads and writes aircraft log records of two kinds. AircraftLog rows are either combined-log
 * exports or paint-data markers, told apart by the text in AircraftRoute. UnitAircraftLog rows are
 * uploaded logs, each with an active state and a transform state. Combined log data comes from
 * AssignmentDataRepository, keeps only entries whose LastSaveIndex is above 5, and is sorted by
 * CreatedDate. On a combined export row, CreatedBy holds the assignment-data id as text, which
 * links SaveCombinedLogExport, GetCombinedLogDataId and GetCombinedDataById. Each method catches
 * any exception, logs it through CaptureErrorLog with the user and machine name, and returns its
 * starting default or whatever it had built so far, so callers cannot tell a failure from an empty
 * result.
 */
using Fentenor.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using Fentenor.Enums;

namespace FenteNor.Repository
{
    public class AircraftLogRepository : BaseRepository<FentenorDataContext>
    {
        /// <summary>
        /// These two markers are written to AircraftRoute by UpdateAircraftRoute and read back by
        /// GetHavePaintDataFlag.
        /// </summary>
        private const string HAVE_PAINT_DATA = "HavePaintData";
        private const string NO_PAINT_DATA = "NoPaintData";
        /// <summary>
        /// Passed to CaptureErrorLog as the source name in every catch block of this class.
        /// </summary>
        private const string CODE_FILE = "AircraftLogRepository";
        /// <summary>
        /// The id is an assignment-data id passed straight to AssignmentDataRepository; an empty or
        /// failed lookup yields an empty list.
        /// </summary>
        public List<LogData> GetCombinedDataByAssignmentDataId(Guid id)
        {
            List<LogData> data = new List<LogData>();
            try
            {
                List<LogData> logDataLs = new AssignmentDataRepository().GetLogDataListByAssigmentDataId(id);
                if (logDataLs != null && logDataLs.Count > 0)
                {
                    foreach (LogData logData in logDataLs)
                    {
                        // Only entries saved more than five times are combined; for example,
                        // LastSaveIndex 5 is dropped and 6 is kept.
                        if (logData.LastSaveIndex > 5)
                        {
                            data.Add(logData);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            // The sort runs after the catch block, so a list that was cut short by an exception is
            // still returned in CreatedDate order.
            return data.OrderBy(a => a.CreatedDate).ToList();
        }

        /// <summary>
        /// Takes an AircraftLog id and recovers the assignment-data id from that row's CreatedBy
        /// text, then filters the same way as GetCombinedDataByAssignmentDataId.
        /// </summary>
        public List<LogData> GetCombinedDataById(Guid id)
        {
            List<LogData> data = new List<LogData>();
            try
            {
                AircraftLog model = DataContext.AircraftLogs.Where(a => a.Id.Equals(id)).FirstOrDefault();
                if (model != null)
                {
                    Guid assignmentId = Guid.Empty;
                    // When CreatedBy is not Guid text, for example on rows made by
                    // UpdateAircraftRoute, which never set it, TryParse leaves Guid.Empty and the
                    // method returns an empty list.
                    Guid.TryParse(model.CreatedBy, out assignmentId);
                    if (!assignmentId.Equals(Guid.Empty))
                    {
                        List<LogData> logDataLs = new AssignmentDataRepository().GetLogDataListByAssigmentDataId(assignmentId);
                        if (logDataLs != null && logDataLs.Count > 0)
                        {
                            foreach (LogData logData in logDataLs)
                            {
                                if (logData.LastSaveIndex > 5)
                                {
                                    data.Add(logData);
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
            return data.OrderBy(a => a.CreatedDate).ToList();
        }
        /// <summary>
        /// Returns the id of the aircraft's existing combined export row. If there is none, it
        /// returns a freshly generated Guid, so repeated misses give different ids that a caller
        /// can pass to SaveCombinedLogExport to create the row.
        /// </summary>
        public Guid GetCombinedLogDataId(Guid aircraftId, string assignmentDataId)
        {
            Guid logDataId = Guid.NewGuid();
            try
            {
                // First tries the string as the assignment-data id stored in CreatedBy.
                AircraftLog modelLogDataId = DataContext.AircraftLogs.Where(x => x.AircraftId.Equals(aircraftId) && x.CreatedBy.Equals(assignmentDataId) && x.AircraftRoute.Equals("CombinedLogData")).FirstOrDefault();
                if(modelLogDataId == null)
                {
                    // Falls back to treating the same string as the export row's own id, so
                    // callers may pass either value.
                    modelLogDataId = DataContext.AircraftLogs.Where(x => x.AircraftId.Equals(aircraftId) && x.Id.Equals(new Guid(assignmentDataId)) && x.AircraftRoute.Equals("CombinedLogData")).FirstOrDefault();
                }
                if (modelLogDataId != null)
                {
                    logDataId = modelLogDataId.Id;
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return logDataId;
        }

        /// <summary>
        /// Returns the row only if it is a combined export; a paint-data marker with the same id
        /// gives null.
        /// </summary>
        public AircraftLog GetCombinedLogExportData(Guid dataId)
        {
            AircraftLog model = null;
            try
            {
                model = DataContext.AircraftLogs.Where(a => a.Id.Equals(dataId) && a.AircraftRoute.Equals("CombinedLogData")).FirstOrDefault();
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return model;
        }
        /// <summary>
        /// Defaults to true, so a missing row or a failed lookup counts as having paint data; only
        /// a row explicitly marked NoPaintData returns false.
        /// </summary>
        public bool GetHavePaintDataFlag(Guid dataId)
        {
            bool havePaintDataFlag = true;
            try
            {
                AircraftLog model = DataContext.AircraftLogs.Where(a => a.Id.Equals(dataId)).FirstOrDefault();
                if (model != null)
                {
                    havePaintDataFlag = (!model.AircraftRoute.Equals(NO_PAINT_DATA));
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return havePaintDataFlag;
        }

        /// <summary>
        /// Picks the oldest upload not yet transformed, ordered by UploadedDate; it returns null
        /// when none is waiting or the query fails.
        /// </summary>
        public UnitAircraftLog GetLogDataForTransform()
        {
            UnitAircraftLog model = null;
            try
            {
                model = DataContext.UnitAircraftLogs.Where(a => a.TransformState == E_DataTransformState.None).OrderBy(a => a.UploadedDate).Take(1).FirstOrDefault();
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
                model = null;
            }

            return model;
        }

        /// <summary>
        /// Requires an active Unit for the aircraft and then takes an active log tied to both that
        /// unit and the aircraft. FirstOrDefault on an unordered query means the choice is
        /// arbitrary when several match.
        /// </summary>
        public UnitAircraftLog LoadActiveLogByAircraft(Guid aircraftId)
        {
            UnitAircraftLog model = null;
            try
            {
                Unit unitModel = DataContext.Units.Where(a => a.AircraftId.Equals(aircraftId) && a.ActiveState == E_ActiveState.Active).FirstOrDefault();
                if (unitModel != null)
                {
                    model = DataContext.UnitAircraftLogs.Where(a => a.AircraftId.Equals(aircraftId) && a.UnitId.Equals(unitModel.Id) && a.ActiveState == E_ActiveState.Active).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return model;
        }

        /// <summary>
        /// Runs three queries. The first gets the company's active aircraft, the second gets all
        /// units of those aircraft whatever their state, and the third gets active logs whose
        /// aircraft and unit both appear in those lists. The in-memory id lists become IN filters
        /// in the final query.
        /// </summary>
        public List<UnitAircraftLog> LoadAllAircraftLog(Guid companyId)
        {
            List<UnitAircraftLog> modelp = new List<UnitAircraftLog>();
            try
            {
                List<Guid> aircraftIdList = DataContext.Aircrafts.Where(a => a.CompanyId.Equals(companyId)
                                                                       && a.ActiveState == E_ActiveState.Active).Select(a => a.Id).ToList();
                List<Guid> unitIdList = DataContext.Units.Where(a => aircraftIdList.Contains(a.AircraftId)).Select(a => a.Id).ToList();
                modelp = DataContext.UnitAircraftLogs.Where(a => aircraftIdList.Contains(a.AircraftId) && unitIdList.Contains(a.UnitId)
                                                                  && a.ActiveState == E_ActiveState.Active).ToList();
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return modelp;
        }
        /// <summary>
        /// Serializes the aircraft's active logs, oldest upload first; it returns an empty string
        /// if the query or serialization throws.
        /// </summary>
        public string LoadAircraftRoute(Guid aircraftId)
        {
            string logDataString = string.Empty;
            try
            {
                List<UnitAircraftLog> logDataList = DataContext.UnitAircraftLogs.Where(a => a.AircraftId.Equals(aircraftId)
                                                                                            && a.ActiveState == E_ActiveState.Active).OrderBy(a => a.UploadedDate).ToList();

                logDataString = logDataList.ToJson();
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return logDataString;
        }

        /// <summary>
        /// Unlike LoadAllAircraftLog, this does not filter aircraft by active state, and it orders
        /// by AircraftId so each aircraft's logs come out together.
        /// </summary>
        public string LoadAllAircraftRoute(Guid companyId)
        {
            string logDataString = string.Empty;
            try
            {
                List<Guid> aircraftIdList = DataContext.Aircrafts.Where(a => a.CompanyId == companyId).Select(a => a.Id).ToList();
                logDataString = DataContext.UnitAircraftLogs.Where(a => aircraftIdList.Contains(a.AircraftId)
                                                                                            && a.ActiveState == E_ActiveState.Active).OrderBy(a => a.AircraftId).ToList().ToJson();
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return logDataString;
        }
       
        public List<AircraftLogDisplay> LoadAircraftLogDisplay(Guid aircraftId)
        {
            List<AircraftLogDisplay> modelList = new List<AircraftLogDisplay>();
            try
            {
                // Projects only the display columns in the query, so full log rows are not loaded.
                List<AircraftLogDisplay> foundlogs = DataContext.UnitAircraftLogs.Where(a => a.AircraftId.Equals(aircraftId))
                                                                .Select(s => new AircraftLogDisplay
                                                                {
                                                                    Id = s.Id,
                                                                    AircraftId = s.AircraftId,
                                                                    LogFileName = s.LogFileName,
                                                                    UploadedDate = s.UploadedDate
                                                                }).ToList();
                if(foundlogs.Count > 0)
                {
                    foreach(AircraftLogDisplay model in foundlogs)
                    {
                        // Looks up an AircraftLog with the same id as the upload, so paint markers
                        // share their upload's id. This issues one extra query per log.
                        model.HavePaintData = GetHavePaintDataFlag(model.Id);
                    }
                    modelList.AddRange(foundlogs);
                }
                // Adds the combined-data rows after the uploads; the final sort interleaves both
                // kinds by date.
                List<AircraftLogDisplay> combinedData = new AssignmentDataRepository().GetAircraftLogDisplayList(aircraftId);
                if(combinedData.Count > 0)
                {
                    modelList.AddRange(combinedData);
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            // Newest first across both sources.
            return modelList.OrderByDescending(a => a.UploadedDate).ToList();
        }
        #region save
        /// <summary>
        /// Works as an upsert keyed by logDataId. An existing row only gets its UploadedDate
        /// refreshed and ignores the other arguments. A new row records assignmentDataId in
        /// CreatedBy and tags AircraftRoute as combined data, which is what the combined-data
        /// readers match on.
        /// </summary>
        public bool SaveCombinedLogExport(Guid logDataId, Guid aircraftId, Guid assignmentDataId, string dataName)
        {
            bool retVal = false;
            try
            {
                AircraftLog model = DataContext.AircraftLogs.Where(a => a.Id.Equals(logDataId)).FirstOrDefault();
                if (model != null)
                {
                    // Timestamps are UTC shifted by CurrentStatus.UTCOffset, not plain UTC.
                    model.UploadedDate = DateTime.UtcNow + CurrentStatus.UTCOffset;
                }
                else
                {
                    model = new AircraftLog()
                    {
                        Id = logDataId,
                        AircraftId = aircraftId,
                        ActiveState = E_ActiveState.Active,
                        LogFileName = dataName,
                        UploadedDate = DateTime.UtcNow + CurrentStatus.UTCOffset,
                        AircraftRoute = "CombinedLogData",
                        CreatedBy = assignmentDataId.ToString()
                        
                    };
                }
                this.Save<AircraftLog>(model);
                // True only when Save returned without throwing.
                retVal = true;
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return retVal;
        }

        /// <summary>
        /// Works as an upsert keyed by dataId. An existing row only has its paint marker replaced.
        /// A new row gets the id, aircraft, file name, date and marker, but no ActiveState or
        /// CreatedBy.
        /// </summary>
        public bool UpdateAircraftRoute(Guid dataId, Guid aircraftId, string logFileName, bool havePaintData)
        {
            bool retVal = false;
            try
            {
                AircraftLog model = DataContext.AircraftLogs.Where(a => a.Id.Equals(dataId)).FirstOrDefault();
                if (model != null)
                {
                    model.AircraftRoute = (havePaintData ? HAVE_PAINT_DATA : NO_PAINT_DATA);
                }
                else
                {
                    model = new AircraftLog()
                    {
                        Id = dataId,
                        AircraftId = aircraftId,
                        LogFileName = logFileName,
                        UploadedDate = DateTime.UtcNow + CurrentStatus.UTCOffset,
                        AircraftRoute = (havePaintData ? HAVE_PAINT_DATA : NO_PAINT_DATA)
                      };
                }
                this.Save<AircraftLog>(model);
                retVal = true;
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return retVal;
        }

        /// <summary>
        /// Returns false without writing anything when no upload has this id. Otherwise it sets the
        /// upload's state and inserts or updates the matching status row.
        /// </summary>
        public bool SaveDataTransformState(Guid id, E_DataTransformState transformState, string status)
        {
            bool retVal = false;
            try
            {
                UnitAircraftLog model = DataContext.UnitAircraftLogs.Where(a => a.Id.Equals(id)).FirstOrDefault();
                if (model != null)
                {
                    model.TransformState = transformState;
                    // One status row is kept per log, keyed by the log id; a later call for the
                    // same log updates that row.
                    DbSet<LogTransformStatus> unitSet = DataContext.LogTransformStatus;

                    LogTransformStatus statusModel = unitSet.Where(a => a.Id.Equals(id)).FirstOrDefault();
                    if (statusModel != null)
                    {
                        statusModel.TransformState = transformState;
                        statusModel.Status = status;
                    }
                    else
                    {
                        unitSet.Add( new LogTransformStatus()
                        {
                            Id = id,
                            TransformState = transformState,
                            Status = status
                        });
                    }

                    // One SaveChanges commits both the upload's state and the status row together.
                    DataContext.SaveChanges();
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return retVal;
        }

        /// <summary>
        /// Marks every other active log of the aircraft as inactive and leaves the log with the
        /// given id as it is, so only that one can stay active.
        /// </summary>
        public void DeactivatePreviousActiveLog(Guid id, Guid aircraftId)
        {
            try
            {
                List<UnitAircraftLog> modelList = DataContext.UnitAircraftLogs.Where(a => a.AircraftId.Equals(aircraftId) && a.ActiveState == E_ActiveState.Active
                                                                                            && !a.Id.Equals(id)).ToList();
                if (modelList != null && modelList.Count > 0)
                {
                    foreach (UnitAircraftLog modelD in modelList)
                    {
                        modelD.ActiveState = E_ActiveState.InActive;
                    }
                    // Saves only when at least one log was changed.
                    DataContext.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
        }
        #endregion save
    }
}
