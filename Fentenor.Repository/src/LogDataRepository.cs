/*
 * Reads flight-log records and related job data through the inherited DataContext. Each method
 * catches its own exceptions, hands the text to CaptureErrorLog together with CODE_FILE, the
 * current user and the machine name, and then returns a default value instead of throwing. Lookups
 * return null, Guid.Empty, false or an empty list when nothing matches. The two setting-profile
 * loaders share a rule: pick the newest profile of one type whose DataIndex is at or below a given
 * index.
 */
using EntityFramework.MemoryJoin;
using Fentenor.Enums;
using Fentenor.Model;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace FenteNor.Repository
{
    public partial class LogDataRepository : BaseLogDataRepository
    {
        /// <summary>
        /// Passed to CaptureErrorLog as the source tag for every error this class logs.
        /// </summary>
        const String CODE_FILE = "LogDataRepository";

        public LogDataRepository(String environment, String databaseName)
            : base(environment, databaseName)
        {
        }

        public Boolean IsJobActiveByApplicationDataId(Guid applicationDataId)
        {
            Boolean result = false;
            try
            {
                // Loading both tables into the context lets Entity Framework fill the TaskData and
                // AssignmentData navigation properties used below. If either is still null, the
                // exception is logged and the method returns false.
                DataContext.AssignmentDatas.Load();
                DataContext.TaskDatas.Load();
                ApplicationData applicationData = DataContext.ApplicationDatas.Where(a => a.Id.Equals(applicationDataId)).FirstOrDefault();
                if (applicationData != null)
                {
                    result = applicationData.TaskData.AssignmentData.ActiveState == E_ActiveState.Active;
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return result;
        }

        public Guid GetActiveLogDataIdNotPreset()
        {
            Guid result = Guid.Empty;
            try
            {
                // No ordering is applied, so when several logs qualify the database picks one. A
                // row with LastSaveIndex 5 and LastSyncIndex 3 qualifies; 5 and 5 does not, and
                // neither does any row with LastSaveIndex 1 or less. The fixed application data id
                // is always excluded.
                LogData logData = DataContext.LogDatas.Where(a => a.IsActive && !a.ApplicationDataId.Equals(new Guid("da2e2377-a0c4-450e-96f7-bf57b240d7d2")) && 
                                                                  a.LastSaveIndex > 1 && a.LastSyncIndex < a.LastSaveIndex).FirstOrDefault();
             
                if (logData != null)
                {
                    result = logData.Id;
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return result;
        }

        private List<MicronairLogData> LoadMicronairLogData(Guid logDataId)
        {
            List<MicronairLogData> result = new List<MicronairLogData>();
            try
            {
                // FromLocalList turns the in-memory id list into query data for the join. The
                // projection uses an anonymous type because LINQ to Entities cannot build mapped
                // entity types inside a query.
                var joined = DataContext.MicronairLogDatas.Join(DataContext.FromLocalList(new[] { new { LogDataId = logDataId } }),
                                                           p => new { p.LogDataId },
                                                           q => new { q.LogDataId },
                                                           (p, q) => new { p.CreatedDate, p.DataIndex, p.Id, p.LogDataId, p.SerializedData }).ToList();
                // Copies the fetched rows into new MicronairLogData instances after the query has
                // run, so the context does not track these objects.
                result = joined.Select(p => new MicronairLogData()
                {
                    CreatedDate = p.CreatedDate,
                    DataIndex = p.DataIndex,
                    Id = p.Id,
                    LogDataId = p.LogDataId,
                    SerializedData = p.SerializedData
                }).ToList();
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            // Sorting happens in memory. If the query failed, an empty list is sorted and
            // returned.
            return result.OrderBy(a => a.DataIndex).ToList();
        }

        private List<AIMMSLogData> LoadAIMMSLogData(Guid logDataId)
        {
            List<AIMMSLogData> result = new List<AIMMSLogData>();
            try
            {
                // Uses the same join-and-project pattern as LoadMicronairLogData, here for AIMMS
                // rows.
                var joined = DataContext.AIMMSLogDatas.Join(DataContext.FromLocalList(new[] { new { LogDataId = logDataId } }),
                                                       p => new { p.LogDataId },
                                                       q => new { q.LogDataId },
                                                       (p, q) => new { p.CreatedDate, p.DataIndex, p.Id, p.LogDataId, p.SerializedData }).ToList();
                result = joined.Select(p => new AIMMSLogData()
                {
                    CreatedDate = p.CreatedDate,
                    DataIndex = p.DataIndex,
                    Id = p.Id,
                    LogDataId = p.LogDataId,
                    SerializedData = p.SerializedData
                }).ToList();
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            // Orders by DataIndex. On failure, an empty list is returned.
            return result.OrderBy(a => a.DataIndex).ToList();
        }

        public LogData GetLogDataByLogDataId(Guid logDataId)
        {
            LogData result = null;
            try
            {
                // Returns null both when no log has this id and when the query throws.
                result = DataContext.LogDatas.Where(a => a.Id.Equals(logDataId)).FirstOrDefault();
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return result;
        }

        public LogSettingProfile LoadLastSwathingByLogId(Guid logDataId, Int32 dataIndex)
        {
            // This empty instance is returned only when the query throws. When no profile matches,
            // FirstOrDefault overwrites it with null.
            LogSettingProfile result = new LogSettingProfile();
            try
            {
                // Example: swathing profiles at DataIndex 10, 40 and 70 with dataIndex 50 yield
                // the one at 40. With dataIndex 5, none qualify and null is returned.
                result = DataContext.LogSettingProfiles.Where(a => a.LogDataId.Equals(logDataId) && a.ProfileType == E_LogSettingProfileType.Swathing
                                                                 && a.DataIndex <= dataIndex).OrderByDescending(b => b.DataIndex).FirstOrDefault();
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return result;
        }

        public LogSettingProfile LoadLastApplicationOffsetByLogId(Guid logDataId, Int32 dataIndex)
        {
            // As in LoadLastSwathingByLogId, this new instance survives only if the query throws.
            LogSettingProfile result = new LogSettingProfile();
            try
            {
                // Same rule, for ApplicationOffset profiles: the highest DataIndex not above
                // dataIndex.
                result = DataContext.LogSettingProfiles.Where(a => a.LogDataId.Equals(logDataId) && a.ProfileType == E_LogSettingProfileType.ApplicationOffset &&
                                                                 a.DataIndex <= dataIndex).OrderByDescending(b => b.DataIndex).FirstOrDefault();
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return result;
        }

        public List<Guid> GetAllAssignmentIdList()
        {
            List<Guid> result = new List<Guid>();
            try
            {
                // Fetches only the Id column, one entry per assignment row. An error leaves the
                // list empty.
                result = DataContext.AssignmentDatas.Select(a => a.Id).ToList();
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return result;
        }
    }
}
