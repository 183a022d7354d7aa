/*
 * Reads log data from the Entity Framework context: the GPS points flagged as applying for one
 * log, and one assignment with its tasks, applications, profiles and logs loaded eagerly. Neither
 * method throws; each passes any exception with the user and machine names to CaptureErrorLog and
 * returns a fallback value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EntityFramework.MemoryJoin;
using Fentenor.Model;
using Fentenor.Enums;
using System.Data.Entity;


namespace FenteNor.Repository
{
    public partial class LogDataRepository : BaseLogDataRepository
    {
        public List<GPSData> LoadGPSDataApplyOnly(Guid logDataId)
        {
            try
            {
                // A one-element in-memory list, so that FromLocalList can join the log id as a
                // table inside the SQL query instead of filtering in memory.
                var list = new[] { new { LogDataId = logDataId } };

                // AsNoTracking means the context does not track the rows it reads; rows come back
                // ordered by DataIndex.
                var query =
                    from p in DataContext.GPSDatas.AsNoTracking().Where(p => p.Applying == true)
                    join q in DataContext.FromLocalList(list) on p.LogDataId equals q.LogDataId
                    orderby p.DataIndex
                    select new
                    {
                        // Selects into an anonymous type because LINQ to Entities cannot construct
                        // a mapped entity type such as GPSData inside a query.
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
                        p.Track
                    };

                // Runs the query first, then copies each row into a new GPSData that is not
                // attached to the context.
                return query.ToList().Select(p => new GPSData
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
                    Track = p.Track
                }).ToList();
            }
            catch (Exception ex)
            {
                this.CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
                // An empty list here looks the same to callers as a log with no applying points.
                return new List<GPSData>();
            }
        }

        public AssignmentData LoadAssignmentDataById(Guid dataId)
        {
            // This empty instance is returned only when the query throws; if no row matches,
            // FirstOrDefault replaces it with null.
            AssignmentData assignmentData = new AssignmentData();

            try
            {
                // Both Include paths load TaskList and ApplicationList, and then each
                // application's ApplicationDataProfileList and LogList.
                assignmentData = DataContext.AssignmentDatas.Where(a => a.Id.Equals(dataId))
                    .Include(t => t.TaskList.Select(a => a.ApplicationList.Select(b => b.ApplicationDataProfileList)))
                    .Include(t => t.TaskList.Select(a => a.ApplicationList.Select(b => b.LogList)))
                   .FirstOrDefault();
            }
            catch (Exception ex)
            {
                this.CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return assignmentData;
        }
    }
}
