/*
 * Loads the setting-profile rows and the dry-flow rows linked to one log-data id from DataContext,
 * and returns each set as a list sorted by DataIndex. Both private loaders follow the same path:
 * wrap the id in a one-element local list, make it joinable through MemoryJoiner, join it against
 * the table on LogDataId, read the chosen columns, then build new model objects in memory. Any
 * exception goes to CaptureErrorLog with CODE_FILE, the user name, the machine name and the
 * exception text, and the loader then returns an empty list instead of throwing.
 */
namespace FenteNor.Repository
{
    #region using

    using Fentenor.Model;
    using Fentenor.Repository;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    #endregion

    public partial class AssignmentDataRepository : BaseRepository<FentenorDataContext>
    {
        #region メソッド
        /// <summary>
        /// ログ情報を指定して、それに紐づく設定プロファイルデータを取得する
        /// </summary>
        /// <param name="logDataId">ログ情報ID</param>
        /// <returns>ログ情報に紐づく設定プロファイル情報のリスト</returns>
        private List<LogSettingProfile> LoadLogSettingProfile(Guid logDataId)
        {
            // This list stays empty if the query throws, because results is only reassigned after
            // the whole chain has finished.
            List<LogSettingProfile> results = new List<LogSettingProfile>();

            try
            {
                // A one-element array of anonymous objects whose single LogDataId property has the
                // same shape as the join key used below.
                var ids = new[]
                {
                    new { LogDataId = logDataId },
                };

                // Turns the local array into a queryable source tied to DataContext so it can take
                // part in the join against the table.
                var localIds = EntityFramework.MemoryJoin.MemoryJoiner
                    .FromLocalList(DataContext, ids);

                // The anonymous projection picks the columns read from the join. ToList runs the
                // query, and the Select after it builds new LogSettingProfile objects in memory
                // from those values.
                results = DataContext.LogSettingProfiles.Join(localIds,
                        p => new { p.LogDataId },
                        q => new { q.LogDataId },
                        (p, q) => new
                        {
                            IsLegacyData = p.IsLegacyData,
                            ProfileType = p.ProfileType,
                            SerializedData = p.SerializedData,
                            Id = p.Id,
                            DataIndex = p.DataIndex,
                            LogDataId = p.LogDataId
                        })
                    .ToList().Select(p => new LogSettingProfile
                {
                    IsLegacyData = p.IsLegacyData,
                    ProfileType = p.ProfileType,
                    SerializedData = p.SerializedData,
                    Id = p.Id,
                    DataIndex = p.DataIndex,
                    LogDataId = p.LogDataId
                }).ToList();
            }
            catch (Exception e)
            {
                // エラーログを出力する
                this.CaptureErrorLog(
                    CODE_FILE
                    , Environment.UserName
                    , Environment.MachineName
                    , e.ToString()
                );
            }

            // The sort runs after the catch as well, so callers get either ordered rows or an
            // empty list. For rows with DataIndex 3, 1 and 2, the result is 1, 2, 3.
            return results.OrderBy(a => a.DataIndex).ToList();
        }

        /// <summary>
        /// ログ情報を指定して、それに紐づく流量メータ情報データを取得する
        /// </summary>
        /// <param name="logDataId">ログ情報ID</param>
        /// <returns>ログ情報に紐づく流量メータ情報のリスト</returns>
        private List<DryFlowData> LoadDryFlowData(Guid logDataId)
        {
            // As in the profile loader, this list is what comes back, still empty, when the join
            // or the mapping fails.
            List<DryFlowData> results = new List<DryFlowData>();

            try
            {
                var ids = new[]
                {
                    new { LogDataId = logDataId },
                };

                var localIds = EntityFramework.MemoryJoin.MemoryJoiner
                    .FromLocalList(DataContext, ids);

                // This uses the same join and two-step copy as the profile loader, carrying the
                // ten dry-flow state fields plus Id, DataIndex and LogDataId.
                results = DataContext.DryFlowDatas.Join(localIds,
                        p => new { p.LogDataId },
                        q => new { q.LogDataId },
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
                    .ToList().Select(p => new DryFlowData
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
                    }).ToList();
            }
            catch (Exception e)
            {
                // エラーログを出力する
                this.CaptureErrorLog(
                    CODE_FILE
                    , Environment.UserName
                    , Environment.MachineName
                    , e.ToString()
                );
            }

            // OrderBy is a stable sort, so rows that share a DataIndex keep the order in which the
            // query returned them.
            return results.OrderBy(a => a.DataIndex).ToList();
        }
        #endregion
    }
}
