/*
 * Two read operations on the shared DataContext. One returns the GPS points flagged as applying
 * for a single log, sorted by DataIndex. The other builds the assignment linked to an application
 * record and fills in aircraft, company and access ids. Neither method throws: each logs the
 * exception through CaptureErrorLog and returns what it has so far.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using Fentenor.Model;
using Fentenor.Enums;
using System.Data.Entity;
using EntityFramework.MemoryJoin;

namespace FenteNor.Repository
{
    public partial class AssignmentDataRepository: BaseRepository<FentenorDataContext>
    {
        /// <summary>
        /// Returns an empty list, rather than null, when nothing matches or the query fails.
        /// </summary>
        public List<GPSData> LoadGPSDataApplyOnly(Guid logDataId)
        {
            List<GPSData> lstDataGPS = new List<GPSData>();

            try
            {
              // Wraps the single id in a one-row local list so the query below can join against
              // it; the join keeps only GPS rows whose LogDataId equals logDataId.
              var gpsListIds = DataContext.FromLocalList(new[] { new {LogDataId = logDataId}});

                // The query first projects to an anonymous type and materializes it with ToList.
                // The GPSData objects are then built in memory, so they are new instances that the
                // context does not track.
                lstDataGPS = DataContext.GPSDatas.Where(p => p.Applying == true)
                               .Join(gpsListIds, p => new { p.LogDataId }, q => new { q.LogDataId }, (p, q) => new { p.Altitude, p.Applying, p.CreatedBy, p.CreatedDate, p.CenterLineShift, p.DataIndex, p.GPSTime, p.HalfSwathWidth, p.Id, p.LastModified, p.LastModifiedBy, p.Latency, p.Latitude, p.LogDataId, p.Longitude, p.NavStatus, p.ReceivedDataTime, p.Speed, p.StatusDate, p.StdDev, p.TrackingSource, p.Track })
                               .ToList()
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
                                                        Track = p.Track
                                                    }).ToList();
            }
            catch (Exception ex)
            {
                // lstDataGPS is only replaced once the whole query succeeds, so after a failure
                // the method returns the empty list.
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            // Sorting happens in memory after the catch, so an empty result also passes through
            // safely.
            return lstDataGPS.OrderBy(a => a.DataIndex).ToList();
        }

        //Assignment retrieval
        public AssignmentData GetAssigmentDataByApplicationDataId(Guid applicationDataId)
        {
            // Stays null if the application record is not found or an exception happens before
            // LoadDataById returns.
            AssignmentData assignment = null;

            try
            {
                // Loads every assignment and task row into the context so
                // appData.TaskData.AssignmentData can be reached through the already tracked
                // entities.
                DataContext.AssignmentDatas.Load();
                DataContext.TaskDatas.Load();
                
                ApplicationData appData = DataContext.ApplicationDatas.Where(a => a.Id.Equals(applicationDataId)).FirstOrDefault();
                if (appData != null)
                {
                    assignment = LoadDataById(appData.TaskData.AssignmentData.Id, false);
                    // Takes the newest AircraftAssignment across the whole table, not one filtered
                    // by this assignment, or Guid.Empty when the table is empty; the Count check
                    // prevents dereferencing a null FirstOrDefault.
                    assignment.AircraftId= DataContext.AircraftAssignments.Count() > 0 ? DataContext.AircraftAssignments.OrderByDescending(a => a.CreatedDate).FirstOrDefault().AircraftId : Guid.Empty;

                    // Prefers the newest unlock with UnlockTypeId 1. Otherwise it falls back to
                    // the newest unlock of any type, and to Guid.Empty if none exist.
                    CompanyUnlock cmpUnlock = DataContext.CompanyUnlocks.Where(a => a.UnlockTypeId.Equals(1)).OrderByDescending(a => a.CreatedDate).FirstOrDefault();
                    if (cmpUnlock != null)
                        assignment.CompanyId = cmpUnlock.CompanyId;
                    else
                        assignment.CompanyId = DataContext.CompanyUnlocks.Count()>0 ? DataContext.CompanyUnlocks.OrderByDescending(a => a.CreatedDate).FirstOrDefault().CompanyId:Guid.Empty;

                    // Every returned assignment gets this same fixed AccessId.
                    assignment.AccessId = new Guid("25991269-35da-4453-979f-d4b3d06c989f");

                }

            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            // If a later step throws after LoadDataById, the partly filled assignment is still
            // returned.
            return assignment;
        }

    }
}
