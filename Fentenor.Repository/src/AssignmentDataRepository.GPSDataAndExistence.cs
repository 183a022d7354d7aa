/*
 * Reads GPS points and runs existence and count queries for assignment, application and GPS
 * records through the Entity Framework data context. Every method except the preset loader wraps
 * its query in a try/catch, passes any exception to CaptureErrorLog with the user name, machine
 * name and exception text, and then returns a default (empty list, false or 0) instead of
 * rethrowing. GPS points for one log are fetched by joining against an in-memory list through
 * MemoryJoin, projected column by column, built into GPSData objects and sorted by DataIndex.
 */
using EntityFramework.MemoryJoin;
using Fentenor.Model;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace FenteNor.Repository
{
    public partial class AssignmentDataRepository : BaseRepository<FentenorDataContext>
    {
        public List<GPSData> LoadGPSData(Guid logDataId)
        {
            // Starts as an empty list so a failed query still returns a list with no items rather
            // than null.
            var result = new List<GPSData>();
            try
            {
                // A one-element list of anonymous objects whose property name, LogDataId, must
                // match the join key built below for the key selectors to line up.
                var ids = new[] { new { LogDataId = logDataId } };
                // FromLocalList turns the in-memory list into a queryable that Entity Framework
                // can include in the SQL, so the join below runs in the database.
                var localIds = this.DataContext.FromLocalList(ids);

                // The projection into an anonymous type runs in SQL and ToList materializes it;
                // GPSData objects are built afterwards in memory because Entity Framework 6
                // refuses to construct a mapped entity type inside a LINQ to Entities query. The
                // resulting objects are not tracked by the context.
                result = this.DataContext.GPSDatas.Join(
                                    localIds,
                                    p => new { p.LogDataId },
                                    q => new { q.LogDataId },
                                    (p, q) => new
                                              {
                                                  p.Altitude,
                                                  p.Applying,
                                                  p.CreatedBy,
                                                  p.CreatedDate,
                                                  p.CenterLineShift,
                                                  p.DataIndex,
                                                  p.GPSTime,
                                                  p.HalfSwathWidth,
                                                  p.Id,
                                                  p.LastModified,
                                                  p.LastModifiedBy,
                                                  p.Latency,
                                                  p.Latitude,
                                                  p.LogDataId,
                                                  p.Longitude,
                                                  p.NavStatus,
                                                  p.ReceivedDataTime,
                                                  p.Speed,
                                                  p.StatusDate,
                                                  p.StdDev,
                                                  p.TrackingSource,
                                                  p.Track,
                                                  p.XTrack
                                              }
                                              ).ToList()
                                    .Select(p => new GPSData
                                              {
                                                  Altitude = p.Altitude,
                                                  Applying = p.Applying,
                                                  CreatedBy = p.CreatedBy,
                                                  CreatedDate = p.CreatedDate,
                                                  CenterLineShift = p.CenterLineShift,
                                                  DataIndex = p.DataIndex,
                                                  GPSTime = p.GPSTime,
                                                  HalfSwathWidth = p.HalfSwathWidth,
                                                  Id = p.Id,
                                                  LastModified = p.LastModified,
                                                  LastModifiedBy = p.LastModifiedBy,
                                                  Latency = p.Latency,
                                                  Latitude = p.Latitude,
                                                  LogDataId = p.LogDataId,
                                                  Longitude = p.Longitude,
                                                  NavStatus = p.NavStatus,
                                                  ReceivedDataTime = p.ReceivedDataTime,
                                                  Speed = p.Speed,
                                                  StatusDate = p.StatusDate,
                                                  StdDev = p.StdDev,
                                                  TrackingSource = p.TrackingSource,
                                                  Track = p.Track,
                                                  XTrack = p.XTrack
                                              }
                                              ).ToList();
            }
            catch (Exception ex)
            {
                this.CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            // Sorting happens in memory after loading, so rows with DataIndex 3, 1, 2 come back as
            // 1, 2, 3; an empty result from an exception stays empty.
            return result.OrderBy(a => a.DataIndex).ToList();
        }

        public bool ApplicationDataExistById(Guid Id)
        {
            bool result = false;
            try
            {
                // Any becomes an EXISTS query in the database; false covers both a missing row and
                // a query that threw.
                result = this.DataContext.ApplicationDatas.Any(a => a.Id.Equals(Id));
            }
            catch (Exception ex)
            {
                this.CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return result;
        }
        public bool AssignmentDataExistById(Guid Id)
        {
            bool result = false;
            try
            {
                // Same pattern as the application check, run against the AssignmentDatas set.
                result = this.DataContext.AssignmentDatas.Any(a => a.Id.Equals(Id));
            }
            catch (Exception ex)
            {
                this.CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return result;
        }
        public AssignmentData LoadPresetAssignmentData()
        {
            // A fixed identifier compiled into the code; this method has no try/catch of its own,
            // so any exceptions depend on the called loader.
            Guid id = new Guid("da2e2377-a0c4-450e-96f7-bf57b240d7d0");
            return this.LoadAssignmentDataAndSetActiveLogData(id);
        }
        public bool AssignmentDataExistByJobId(Guid jobId)
        {
            bool result = false;
            try
            {
                // True when at least one assignment carries this JobId, so several assignments
                // sharing a job still give true.
                result = this.DataContext.AssignmentDatas.Any(a => a.JobId.Equals(jobId));
            }
            catch (Exception ex)
            {
                this.CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return result;

        }
        public int GetDataCount(Guid logDataId)
        {
            int result = 0;
            try
            {
                // The count is computed in the database rather than by loading rows; 0 means
                // either no GPS rows for that log or a failed query.
                result = this.DataContext.GPSDatas.Where(a => a.LogDataId.Equals(logDataId)).Count();
            }
            catch (Exception ex)
            {
                this.CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return result;
        }

    }
}
