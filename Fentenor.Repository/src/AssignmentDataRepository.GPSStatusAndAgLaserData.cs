/*
 * Reads the GPS status rows and the above-ground laser height rows for one log, and loads an
 * assignment while making sure its first task's first application has an active log carrying the
 * current aircraft and company ids. Both row loaders join their table against a one-item in-memory
 * list built by FromLocalList, read the rows, copy them into new model objects and sort them by
 * DataIndex. Every method passes exceptions to CaptureErrorLog and returns whatever result it
 * holds at that point.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using Fentenor.Model;
using Fentenor.Enums;
using EntityFramework.MemoryJoin;
using System.Data.Entity;
using System.Transactions;
using System.Data.Common;
using System.Data;
using System.Data.Entity.Infrastructure;

namespace FenteNor.Repository
{
    public partial class AssignmentDataRepository : BaseRepository<FentenorDataContext>
    {
        /// <summary>
        /// Returns the rows for logDataId in ascending DataIndex order, or an empty list if the
        /// query throws.
        /// </summary>
        private List<GPSStatusData> LoadGPSStatusData(Guid logDataId)
        {
            var result = new List<GPSStatusData>();
            try
            {
                // The anonymous property must be named LogDataId so that the two join key
                // selectors build matching anonymous types.
                var logDataIdList = new[] { new { LogDataId = logDataId } };

                var queryList = DataContext.FromLocalList(logDataIdList);

                // The anonymous projection runs in the database and ToList reads it into memory.
                // Only then are GPSStatusData objects built, because EF6 cannot construct mapped
                // entity types inside a LINQ to Entities query.
                result = DataContext.GPSStatusDatas.Join(queryList, p => new { p.LogDataId }, q => new { q.LogDataId }, (p, q) => new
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
                }).ToList().Select(p => new GPSStatusData()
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
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            // Sorting happens in memory after the query, so the empty list from a failed load
            // passes through unchanged.
            return result.OrderBy(a => a.DataIndex).ToList();
        }

        /// <summary>
        /// Uses the same join, read and copy pattern as LoadGPSStatusData, but for laser height
        /// rows.
        /// </summary>
        private List<AgLaserLogData> LoadAgLaserLogData(Guid logDataId)
        {
            var result = new List<AgLaserLogData>();
            try
            {
                var logDataIdList = new[] { new { LogDataId = logDataId } };

                var queryList = DataContext.FromLocalList(logDataIdList);

                result = DataContext.AgLaserLogDatas.Join(queryList, p => new { p.LogDataId }, q => new { q.LogDataId }, (p, q) => new
                {
                    HeighAGL = p.HeighAGL,
                    Id = p.Id,
                    DataIndex = p.DataIndex,
                    LogDataId = p.LogDataId
                }).ToList().Select(p => new AgLaserLogData()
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

        private AssignmentData LoadAssignmentDataAndSetActiveLogData(Guid dataId)
        {
            var result = new AssignmentData();
            try
            {
                bool runSetActiveLog = false;
                bool runSave = false;

                // The code below dereferences the first task and the first application. If either
                // is missing, the exception goes to the catch block and the loaded assignment is
                // returned unchanged.
                result = LoadDataById(dataId, false);

                /* set active log */
                var logData = result.TaskList.FirstOrDefault().ApplicationList.FirstOrDefault().LogList.Where(a => a.LastSaveIndex.Equals(0)).FirstOrDefault();

                // Takes the AircraftId of the most recently created AircraftAssignment, or
                // Guid.Empty when that table has no rows.
                var aircraftId = DataContext.AircraftAssignments.Count() > 0 ? DataContext.AircraftAssignments.OrderByDescending(a => a.CreatedDate).FirstOrDefault().AircraftId : Guid.Empty;

                var companyId = Guid.Empty;
                // Prefers the newest Cloud unlock. If there is none, it falls back to the newest
                // unlock of any type, and then to Guid.Empty when no unlocks exist.
                var companyUnlock = DataContext.CompanyUnlocks.Where(a => a.UnlockTypeId.Equals((int)Fentenor.Enums.E_UnlockType.Cloud)).OrderByDescending(a => a.CreatedDate).FirstOrDefault();
                if (companyUnlock != null)
                {
                    companyId = companyUnlock.CompanyId;
                }
                else
                {
                    companyId = DataContext.CompanyUnlocks.Count() > 0 ? DataContext.CompanyUnlocks.OrderByDescending(a => a.CreatedDate).FirstOrDefault().CompanyId : Guid.Empty;
                }

                // A log with LastSaveIndex 0 is reused. Otherwise a new active log is created,
                // every existing log is marked inactive, and the new log is appended.
                if (logData == null)
                {
                    logData = new LogData()
                    {
                        ApplicationData = result.TaskList.FirstOrDefault().ApplicationList.FirstOrDefault(),
                        AircraftId = aircraftId,
                        CompanyId = companyId,
                        IsActive = true
                    };

                    foreach (var item in result.TaskList.FirstOrDefault().ApplicationList.FirstOrDefault().LogList)
                    {
                        item.IsActive = false;
                    }

                    result.TaskList.FirstOrDefault().ApplicationList.FirstOrDefault().LogList.Add(logData);

                    runSetActiveLog = true;
                }
                else
                {
                    if (logData.IsActive == false)
                    {
                        logData.IsActive = true;

                        runSetActiveLog = true;
                    }
                }

                // Aircraft or company changes only set runSave. So a log that was already active
                // and already carries both current ids causes no database write.
                if (logData.AircraftId.Equals(aircraftId) == false)
                {
                    logData.AircraftId = aircraftId;

                    runSave = true;
                }

                if (logData.CompanyId.Equals(companyId) == false)
                {
                    logData.CompanyId = companyId;

                    runSave = true;
                }

                if (runSetActiveLog || runSave)
                {
                    if (runSetActiveLog)
                    {
                        // This runs only when this log became active, and it runs before this log
                        // is written.
                        new AssignmentDataRepository().DeactivateCurrentSaveLog();
                    }

                    // AddOrUpdate inserts a newly created log, or updates an existing one by its
                    // key, before a single SaveChanges.
                    DataContext.LogDatas.AddOrUpdate(logData);
                    DataContext.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Returns a new CurrentStatus and loads no data into it.
        /// </summary>
        public CurrentStatus LoadCurrentStatusTemp()
        {
            var result = new CurrentStatus();
            return result;
        }
    }
}
