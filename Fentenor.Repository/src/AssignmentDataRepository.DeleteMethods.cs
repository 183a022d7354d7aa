/*
 * Soft-deletes jobs and removes their aircraft links, resets a simulated log's progress, and loads
 * log-related rows for reading or export. Each method wraps its work in a try block, logs any
 * exception through CaptureErrorLog with the user and machine names, and returns false, null or an
 * empty list instead of throwing. Some steps run on a new FentenorDataContext or a new
 * AssignmentDataRepository, so they work outside the shared DataContext. The list loaders join
 * against a one-row in-memory list and sort their results by DataIndex.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using EntityFramework.MemoryJoin;
using Fentenor.Enums;
using Fentenor.Model;

namespace FenteNor.Repository
{
    public partial class AssignmentDataRepository : BaseRepository<FentenorDataContext>
    {
        /// <summary>
        /// The table name is passed through as given, and the result is whatever TruncateTable on a
        /// fresh context returns.
        /// </summary>
        public bool TruncateTable(string tableName)
        {
            var result = false;

            try
            {
                result = new FentenorDataContext().TruncateTable(tableName);
            }
            catch (Exception e)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, e.ToString());
            }

            return result;
        }

        /// <summary>
        /// Removes every AssignmentData whose Name is null or empty. True only means Delete
        /// finished without an exception, not that any rows matched.
        /// </summary>
        public bool CleanUpNullJobEntries()
        {
            var result = false;

            try
            {
                Delete<AssignmentData>(a => string.IsNullOrEmpty(a.Name));

                result = true;
            }
            catch (Exception e)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, e.ToString());
            }

            return result;
        }

        /// <summary>
        /// The caller's aircraftId is changed only when the job has an aircraft assignment.
        /// Otherwise it keeps the value passed in.
        /// </summary>
        public bool ResetSimulatedData(Guid logDataId, ref Guid aircraftId)
        {
            var result = false;

            try
            {
                // The job is found through any task, application and log that holds this log id.
                // If nothing matches, the exception is caught and false is returned, before the
                // CurrentStatus rows are deleted.
                var assigmentDataId = DataContext.AssignmentDatas.Where(
                    a => a.TaskList.Any(t => t.ApplicationList.Any(p => p.LogList.Any(l => l.Id.Equals(logDataId))))).FirstOrDefault().Id;

                // Runs on a separate context and matches the log id by its string form. These rows
                // stay deleted even if a later step fails and the method returns false.
                new FentenorDataContext().BulkDelete("CurrentStatus", "LogDataId", logDataId.ToString());

                var aircraftAssignment = DataContext.AircraftAssignments.Where(a => a.AssignmentDataId.Equals(assigmentDataId)).FirstOrDefault();

                if (aircraftAssignment != null)
                {
                    aircraftId = aircraftAssignment.AircraftId;
                }

                // The return value comes from setting the log's last sync index back to 0 through
                // a new repository instance.
                result = new AssignmentDataRepository().SaveLastSyncIndex(logDataId, 0);
            }
            catch (Exception e)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, e.ToString());
            }

            return result;
        }

        /// <summary>
        /// Soft delete, matched by the primary key: the job is renamed and marked inactive, then
        /// its aircraft links are removed. For example, "Field A" becomes "Field A DELETED "
        /// followed by the offset-adjusted UTC time as text. An unknown id returns false and
        /// changes nothing.
        /// </summary>
        public bool DeleteAssignmentDataLocal(Guid assignmentDataId)
        {
            var result = false;

            try
            {
                var assignmentData = DataContext.AssignmentDatas.Where(a => a.Id.Equals(assignmentDataId)).FirstOrDefault();

                if (assignmentData != null)
                {
                    assignmentData.Name = assignmentData.Name + " DELETED " + (DateTime.UtcNow + CurrentStatus.UTCOffset).ToString();
                    assignmentData.ActiveState = E_ActiveState.Inactive;

                    Save(assignmentData);
                    // The result of the link removal is ignored, so true is returned once the save
                    // has gone through.
                    DeleteAircraftAssignmentByAssignmentDataId(assignmentDataId);

                    result = true;
                }
            }
            catch (Exception e)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, e.ToString());
            }

            return result;
        }

        /// <summary>
        /// Matches on JobId rather than Id, and leaves the job's aircraft assignments in place,
        /// unlike DeleteAssignmentDataLocal.
        /// </summary>
        public bool DeleteAssignmentDataCloud(Guid jobId)
        {
            var result = false;

            try
            {
                var assignmentData = DataContext.AssignmentDatas.Where(a => a.JobId.Equals(jobId)).FirstOrDefault();

                if (assignmentData != null)
                {
                    assignmentData.Name = assignmentData.Name + " DELETED " + (DateTime.UtcNow + CurrentStatus.UTCOffset).ToString();
                    assignmentData.ActiveState = E_ActiveState.Inactive;

                    Save(assignmentData);

                    result = true;
                }
            }
            catch (Exception e)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, e.ToString());
            }

            return result;
        }

        public bool DeleteAircraftAssignmentByAircraftId(Guid aircraftId)
        {
            var result = false;

            try
            {
                // Every assignment for this aircraft is removed, whatever the job. Zero matches
                // still gives true.
                Delete<AircraftAssignment>(a => a.AircraftId.Equals(aircraftId));

                result = true;
            }
            catch (Exception e)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, e.ToString());
            }

            return result;
        }

        public bool DeleteAircraftAssignmentByAssignmentDataId(Guid assignmentDataId)
        {
            var result = false;

            try
            {
                // Removes every aircraft link of the job. DeleteAssignmentDataLocal calls this
                // after it saves the renamed job.
                Delete<AircraftAssignment>(a => a.AssignmentDataId.Equals(assignmentDataId));

                result = true;
            }
            catch (Exception e)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, e.ToString());
            }

            return result;
        }

        public bool DeleteAircraftAssignment(Guid aircraftId, Guid assignmentDataId)
        {
            var result = false;

            try
            {
                // Only rows that match both ids are removed. Other assignments of the same
                // aircraft or the same job stay.
                Delete<AircraftAssignment>(a => a.AircraftId.Equals(aircraftId) && a.AssignmentDataId.Equals(assignmentDataId));

                result = true;
            }
            catch (Exception e)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, e.ToString());
            }

            return result;
        }

        /// <summary>
        /// Builds a queue entry naming the job that owns the given application, stamped with the
        /// given date. Returns null when no application has that id.
        /// </summary>
        private LogDataExportQueue GetLogDataQueueByApplicationDataId(Guid id, DateTime lastModifiedDate)
        {
            LogDataExportQueue result = null;

            try
            {
                // Loading all jobs and tasks into the context lets TaskData.AssignmentData resolve
                // from tracked entities when the application is read below.
                DataContext.AssignmentDatas.Load();
                DataContext.TaskDatas.Load();

                var applicationData = DataContext.ApplicationDatas.Where(a => a.Id.Equals(id)).FirstOrDefault();

                if (applicationData != null)
                {
                    result = new LogDataExportQueue()
                    {
                        AssignmentDataId = applicationData.TaskData.AssignmentData.Id,
                        DataName = applicationData.TaskData.AssignmentData.Name,
                        LastModifiedDate = lastModifiedDate
                    };
                }
            }
            catch (Exception e)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, e.ToString());
            }

            return result;
        }

        /// <summary>
        /// If no job matches, result becomes null and the TaskList access throws, so null is logged
        /// and returned. The empty placeholder is returned only when the query itself throws. If
        /// the job has no tasks, the loaded job is returned without its logs.
        /// </summary>
        private AssignmentData LoadDataWithSettingProfileList(Guid dataId)
        {
            AssignmentData result = new AssignmentData();

            try
            {
                // The Include pulls tasks, their applications and each application's
                // ApplicationDataProfileList in one query.
                result = DataContext.AssignmentDatas.Where(a => a.Id.Equals(dataId))
                    .Include(p => p.TaskList.Select(r => r.ApplicationList.Select(t => t.ApplicationDataProfileList)))
                    .FirstOrDefault();

                var applicationData = result.TaskList.FirstOrDefault().ApplicationList.FirstOrDefault();

                if (applicationData != null)
                    try
                    {
                        // The list is thrown away. ToList only pulls into the context the logs of
                        // the first application with LastSaveIndex 1 and LastSyncIndex 0, with
                        // their setting profiles, so they can be reached through the returned job.
                        // Failures here are swallowed without logging.
                        DataContext.LogDatas.Where(a => a.ApplicationDataId.Equals(applicationData.Id) &&
                        a.LastSaveIndex.Equals(1) && a.LastSyncIndex.Equals(0)).Include(b => b.LogSettingProfileList).ToList();
                    }
                    catch
                    {
                    }
            }
            catch (Exception e)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, e.ToString());
            }

            return result;
        }

        private List<BoomPressureData> LoadBoomPressureData(Guid logDataId)
        {
            List<BoomPressureData> result = new List<BoomPressureData>();

            try
            {
                // A one-element anonymous array lets FromLocalList turn the id into a queryable
                // that the database can join on LogDataId.
                var dumpId = new[] { new { LogDataId = logDataId } };

                var dump = DataContext.FromLocalList(dumpId);

                // Only five columns are selected and read with ToList. They are then copied into
                // new BoomPressureData objects built in memory rather than entities taken from the
                // context.
                result = DataContext.BoomPressureDatas.Join(dump,
                        p => new { p.LogDataId },
                        q => new { q.LogDataId },
                        (p, q) => new { p.DualBoomPressure, p.PrimaryBoomPressure, p.Id, p.DataIndex, p.LogDataId })
                    .ToList().Select(p =>
                    {
                        return new BoomPressureData()
                        {
                            DualBoomPressure = p.DualBoomPressure,
                            PrimaryBoomPressure = p.PrimaryBoomPressure,
                            Id = p.Id,
                            DataIndex = p.DataIndex,
                            LogDataId = p.LogDataId
                        };
                    }).ToList();
            }
            catch (Exception e)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, e.ToString());
            }

            // Sorting happens in memory. After a failure an empty list is returned.
            return result.OrderBy(a => a.DataIndex).ToList();
        }

        private List<LogSettingProfile> LoadLogSettingProfile(Guid logDataId, E_LogSettingProfileType logSettingProfileType)
        {
            List<LogSettingProfile> result = new List<LogSettingProfile>();

            try
            {
                var dumpId = new[] { new { LogDataId = logDataId } };

                var dump = DataContext.FromLocalList(dumpId);

                // The profile type filter is applied before the join, so only profiles of the
                // requested type for this log come back.
                var dump2 = DataContext.LogSettingProfiles.Where(p => p.ProfileType == logSettingProfileType);

                // The same projection and copy as in LoadBoomPressureData, here also carrying
                // IsLegacyData, ProfileType and SerializedData.
                result = dump2.Join(dump,
                        p => new { p.LogDataId },
                        q => new { q.LogDataId },
                        (p, q) => new { p.IsLegacyData, p.ProfileType, p.SerializedData, p.Id, p.DataIndex, p.LogDataId })
                    .ToList().Select(p =>
                    {
                        return new LogSettingProfile()
                        {
                            IsLegacyData = p.IsLegacyData,
                            ProfileType = p.ProfileType,
                            SerializedData = p.SerializedData,
                            Id = p.Id,
                            DataIndex = p.DataIndex,
                            LogDataId = p.LogDataId
                        };
                    }).ToList();
            }
            catch (Exception e)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, e.ToString());
            }

            // An empty list is returned when nothing matches or the query fails. Otherwise
            // profiles come back ordered by DataIndex.
            return result.OrderBy(a => a.DataIndex).ToList();
        }
    }
}
