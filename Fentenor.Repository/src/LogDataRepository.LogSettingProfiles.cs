/*
 * Loads the setting profiles stored for one log id from DataContext, returning them as lists
 * ordered by DataIndex ascending. Two loaders join the profile table to a one-element in-memory id
 * list built with FromLocalList, one of them also filtering by profile type, and the third takes
 * only the newest machine-offset profile. Each loader catches any exception, passes it to
 * CaptureErrorLog and returns an empty list instead of throwing.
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
        /// Returns at most one profile, the machine-offset entry with the highest DataIndex,
        /// wrapped in a list; with indexes 1, 4 and 7 only the entry at 7 comes back.
        /// </summary>
        private List<LogSettingProfile> LoadLastApplicationOffsetByLogId(Guid logDataId)
        {
            List<LogSettingProfile> list = new List<LogSettingProfile>();
            try
            {
                LogSettingProfile lastData = DataContext.LogSettingProfiles
                    .Where(a => a.LogDataId.Equals(logDataId) && a.ProfileType == E_LogSettingProfileType.ConfigurationSettingsApplicationMachineOffset)
                    .OrderByDescending(b => b.DataIndex)
                    .FirstOrDefault();

                // FirstOrDefault yields null when the log has no offset profile, leaving the list
                // empty.
                if (lastData != null)
                {
                    list.Add(lastData);
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return list.OrderBy(a => a.DataIndex).ToList();

        }


        /// <summary>
        /// The type filter runs in the database before the join, so only rows of that type for
        /// logDataId come back.
        /// </summary>
        private List<LogSettingProfile> LoadLogSettingProfile(Guid logDataId, E_LogSettingProfileType logSettingProfileType)
        {
            var list = new List<LogSettingProfile>();
            try
            {
                // Both join key selectors read LogDataId, so this property name must match the one
                // used in the join.
                var logDataIds = new[] { new { LogDataId = logDataId } };
                var joinMantraId = DataContext.LogSettingProfiles
                                    .Where(p => p.ProfileType == logSettingProfileType)
                                    .Join(DataContext.FromLocalList(logDataIds), p => p.LogDataId, q => q.LogDataId,
                                        ((p, q) => new
                                        {
                                            p.IsLegacyData,
                                            p.ProfileType,
                                            p.SerializedData,
                                            p.Id,
                                            p.DataIndex,
                                            p.LogDataId
                                        })).ToList();
                // Only the six projected columns are copied into new LogSettingProfile objects;
                // any other property keeps its default. This assignment is the last step in the
                // try, so a failure anywhere leaves the list empty.
                list = joinMantraId.Select(p => new LogSettingProfile { IsLegacyData = p.IsLegacyData, ProfileType = p.ProfileType, SerializedData = p.SerializedData, Id = p.Id, DataIndex = p.DataIndex, LogDataId = p.LogDataId }).ToList();
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());

            }
            // The query has no ordering, so the sort by DataIndex happens here in memory.
            return list.OrderBy(a => a.DataIndex).ToList();

        }

        /// <summary>
        /// Same join without a type filter, returning every profile of the log, sorted by DataIndex
        /// inside the query.
        /// </summary>
        private List<LogSettingProfile> LoadLogSettingProfile(Guid logDataId)
        {
            try
            {
                var logDataIds = new[] { new { LogDataId = logDataId } };
                var joinMantraId = DataContext.LogSettingProfiles
                                    .Join(DataContext.FromLocalList(logDataIds), p => p.LogDataId, q => q.LogDataId, (p, q) => new { p, q }).OrderBy(h => h.p.DataIndex)
                                    .Select(p => new
                                    {
                                        p.p.IsLegacyData,
                                        p.p.ProfileType,
                                        p.p.SerializedData,
                                        p.p.Id,
                                        p.p.DataIndex,
                                        p.p.LogDataId
                                    }).ToList();
                List<LogSettingProfile> list = joinMantraId.Select(p => new LogSettingProfile { IsLegacyData = p.IsLegacyData, ProfileType = p.ProfileType, SerializedData = p.SerializedData, Id = p.Id, DataIndex = p.DataIndex, LogDataId = p.LogDataId }).ToList();
                return list;
            }
            catch (Exception e)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, e.ToString());
                return new List<LogSettingProfile>();

            }
        }
    }
}
