/*
 * Loads the setting profiles and dry flow rows that belong to one log data id. Each method joins
 * its table against a one-row in-memory key list built by MemoryJoiner and returns the rows
 * ordered by DataIndex. Setting profiles are read as untracked DTOs in pages of 2000 rows, while
 * dry flow rows come back in a single query. On any exception, both methods pass the error text to
 * CaptureErrorLog and return an empty list instead of throwing.
 */
using EntityFramework.MemoryJoin;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Fentenor.Enums;
using Fentenor.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;

namespace FenteNor.Repository
{
    public partial class LogDataRepository : BaseLogDataRepository
    {
        private List<LogSettingProfileDto> LoadLogSettingProfileDTO(Guid logDataId)
        {
            try
            {

                // The key list holds exactly one id, so the join below keeps only the profiles
                // whose LogDataId matches logDataId.
                var keys = new[] { new { LogDataId = logDataId } };
                var queryMemoryJoin = MemoryJoiner.FromLocalList(DataContext, keys);
                // Ordering by DataIndex before paging gives Skip and Take a fixed row order, so
                // pages do not overlap or skip rows.
                var query = DataContext.LogSettingProfiles
                                        .AsNoTracking()
                                        .Join(queryMemoryJoin,
                                                p => new { LogDataId = p.LogDataId },
                                                q => new { LogDataId = q.LogDataId },
                                                (p, q) => new { p, q })
                            .OrderBy(h => h.p.DataIndex)
                            .Select(h => new LogSettingProfileDto
                            {
                                IsLegacyData = h.p.IsLegacyData,
                                ProfileType = h.p.ProfileType,
                                SerializedData = h.p.SerializedData,
                                Id = h.p.Id,
                                DataIndex = h.p.DataIndex,
                                LogDataId = h.p.LogDataId
                            });

                // Load in chunks
                var list = new List<LogSettingProfileDto>();
                int count;
                // Counts the pages fetched so far and sets the Skip offset for the next one.
                int benchmarkCheckPoint = 0;
                do
                {
                    // Each pass sends its own query. For example, 4500 rows come back as pages of
                    // 2000, 2000 and 500, and the short last page ends the loop.
                    var result = query.Skip(2000 * benchmarkCheckPoint).Take(2000).ToList();
                    list.AddRange(result);
                    // A page of exactly 2000 rows always triggers one more query. With 4000 rows,
                    // the third query returns 0 rows and stops the loop.
                    count = result.Count();
                    benchmarkCheckPoint++;
                } while (count == 2000);

                return list;
            }
            catch (Exception ex)
            {
                // Any rows loaded before the failure are discarded, and the caller gets an empty
                // list.
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
                return new List<LogSettingProfileDto>();
            }
        }

        private List<DryFlowData> LoadDryFlowData(Guid logDataId)
        {
            // The list starts empty, so it stays empty if the query throws before the assignment
            // below.
            var list = new List<DryFlowData>();

            try
            {

                var keys = new[] { new { LogDataId = logDataId } };
                var queryMemoryJoin = MemoryJoiner.FromLocalList(DataContext, keys);
                // The anonymous projection runs as SQL. The DryFlowData objects are built in
                // memory only after the first ToList, and they are not attached to the context.
                list = DataContext.DryFlowDatas
                            .Join(queryMemoryJoin,
                                    p => new { LogDataId = p.LogDataId },
                                    q => new { LogDataId = q.LogDataId },
                                    (p, q) => new
                                    {
                                        CumulativeUptimeCPU = p.CumulativeUptimeCPU,
                                        EncoderPosition = p.EncoderPosition,
                                        GateLevel = p.GateLevel,
                                        GateSoftStatus = p.GateSoftStatus,
                                        GateStatus = p.GateStatus,
                                        GPSTrim = p.GPSTrim,
                                        MachineState = p.MachineState,
                                        ManualTrim = p.ManualTrim,
                                        MiscStates = p.MiscStates,
                                        SwitchState = p.SwitchState,
                                        Id = p.Id,
                                        DataIndex = p.DataIndex,
                                        LogDataId = p.LogDataId
                                    })
                            .ToList()
                            .Select(p => new DryFlowData
                            {
                                CumulativeUptimeCPU = p.CumulativeUptimeCPU,
                                EncoderPosition = p.EncoderPosition,
                                GateLevel = p.GateLevel,
                                GateSoftStatus = p.GateSoftStatus,
                                GateStatus = p.GateStatus,
                                GPSTrim = p.GPSTrim,
                                MachineState = p.MachineState,
                                ManualTrim = p.ManualTrim,
                                MiscStates = p.MiscStates,
                                SwitchState = p.SwitchState,
                                Id = p.Id,
                                DataIndex = p.DataIndex,
                                LogDataId = p.LogDataId
                            })
                            .ToList();

            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            // The query has no OrderBy, so sorting by DataIndex happens here in memory. This also
            // runs on the empty list left by a failure.
            return list.OrderBy(a => a.DataIndex).ToList();
        }
    }
}
